/*
 * Wraps the remote creative service behind IMaterialOnlineService: each public method turns SEM
 * objects into creative requests, sends them through one JSONAPIService built in the constructor,
 * and maps the replies back. Create, update and delete split their input into batches and record
 * failures per object in a dictionary and a joined message. They throw one exception after every
 * batch has run. Reads fetch each set twice, with getTemp 0 and getTemp 1, and pass both arrays to
 * CommonUtil.ConvertAds. Each request overwrites service.ResHeaderValue, so every method reads it
 * right after its own call and before the next one.
 */
using GarveRel.SEMObjects;
using com.phoenix.v2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Services.Protocols;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class CreativeServiceEncap : IMaterialOnlineService
    {
        /// <summary>
        /// Batch size used only by GetObjectsStatus; the other batched calls use _batchMaxNumber,
        /// and ActiveObjects uses a fixed 100.
        /// </summary>
        private const int _batchKeywordAd = 20000;

        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        /// <summary>
        /// Single client shared by all methods; its ResHeaderValue holds the header of the most
        /// recent request only.
        /// </summary>
        private JSONAPIService service;
        /// <summary>
        /// Largest number of items per request for create, update, delete and id lookups; it must
        /// be at least 1, because each batch loop advances its start index by this amount.
        /// </summary>
        private int _batchMaxNumber;

        /// <summary>
        /// Stores the settings and builds the service at once, so a null user fails here with
        /// ArgumentException from GetService.
        /// </summary>
        public CreativeServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account, int batchMaxNumber)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            _batchMaxNumber = batchMaxNumber;

            // GetService reads _user, _account and _timeout, so it has to run after they are
            // assigned.
            service = GetService();
        }

        /// <summary>
        /// Monitors are not handled by this service; any call throws NotSupportedException.
        /// </summary>
        public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads every creative of ad group parent when there is no change set, or when the change
        /// set lists the group's parent campaign as New. Otherwise only changed creatives are
        /// fetched by id. parent.Parent must be set whenever changedItems is not null.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            List<SEMObjectBase> newAds = new List<SEMObjectBase>();
            SEMObjectServerStatus adStatus = SEMObjectServerStatus.Nothing;

            if (changedItems == null || (changedItems.CampaignItems.TryGetValue(parent.Parent.ID, out adStatus)
                && adStatus == SEMObjectServerStatus.New))
            {
                // First request asks for the live creatives (getTemp 0) of this one ad group; a
                // null response becomes a null array, not an exception.
                GroupCreative[] resAdsGroup = CommonUtil.DoFunctionCall(() =>
                {
                    getCreativeByAdgroupIdRequest request = new getCreativeByAdgroupIdRequest()
                    {
                        adgroupIds = new long[] { parent.ID },
                        getTemp = 0,
                        getTempSpecified = true
                    };
                    var response = service.DoRequest<getCreativeByAdgroupIdRequest, getCreativeByAdgroupIdResponse>("getCreativeByAdgroupId", request);
                    if (response != null)
                    {
                        return response.groupCreatives;
                    }
                    else
                    {
                        return null;
                    }
                });

                // Checks the first header before the second request overwrites it.
                ErrorUtil.CheckResHeaderAndThrow(newAds, service.ResHeaderValue);

                // Second request asks for the temp creatives (getTemp 1) of the same group.
                GroupCreative[] tempAdsGroup = CommonUtil.DoFunctionCall(() =>
                {
                    getCreativeByAdgroupIdRequest request = new getCreativeByAdgroupIdRequest()
                    {
                        adgroupIds = new long[] { parent.ID },
                        getTemp = 1,
                        getTempSpecified = true,
                    };

                    var response = service.DoRequest<getCreativeByAdgroupIdRequest, getCreativeByAdgroupIdResponse>("getCreativeByAdgroupId", request);
                    if (response != null)
                    {
                        return response.groupCreatives;
                    }
                    else
                    {
                        return null;
                    }
                });

                ErrorUtil.CheckResHeaderAndThrow(newAds, service.ResHeaderValue);

                CreativeType[] activeAdsList = null;
                CreativeType[] tempAdsList = null;
                // Only the first group is read, since the request named a single ad group id; a
                // null or empty reply leaves the list null for ConvertAds.
                if (resAdsGroup != null && resAdsGroup.Count() > 0)
                {
                    activeAdsList = resAdsGroup[0].creativeTypes;
                }

                if (tempAdsGroup != null && tempAdsGroup.Count() > 0)
                {
                    tempAdsList = tempAdsGroup[0].creativeTypes;
                }

                var result = CommonUtil.ConvertAds(parent, activeAdsList, tempAdsList).Cast<SEMObjectBase>();
                // With a change set this branch is reached only for a New campaign, so every
                // returned ad is marked New; with no change set the statuses stay as ConvertAds
                // left them.
                if (changedItems != null && result != null && result.Count() > 0)
                {
                    result.ToList().ForEach(x => x.ServerStatus = SEMObjectServerStatus.New);
                }

                return result;
            }
            else
            {
                // A null id list with a non-null change set makes GetObjectsByIds fetch the
                // changed creatives of this ad group.
                return GetObjectsByIds(changedItems, parent, null);
            }
        }

        /// <summary>
        /// Creates ads in batches of _batchMaxNumber and returns the server ids. If any object
        /// failed, it throws an exception that carries both the failures and the ids that were
        /// created. Example: 45 ads with a batch size of 20 are sent as [0,20), [20,40) and
        /// [40,45).
        /// </summary>
        public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            // createObjects and adList hold the same items in the same order, so startIdx indexes
            // both.
            List<SEMObjectBase> createObjects = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(createObjects.Count);
            StringBuilder errorMessage = new StringBuilder(1024);
            List<long> returnIds = new List<long>(createObjects.Count);

            int startIdx = 0;
            // Throws InvalidCastException before any request if an item is not a PhoenixAd.
            var adList = objects.Cast<PhoenixAd>().ToList();
            while (startIdx < adList.Count)
            {
                int endIdx = Math.Min(startIdx + _batchMaxNumber, adList.Count);

                try
                {
                    CreativeType[] creativeList = adList.GetRange(startIdx, endIdx - startIdx).Select(x => x.NativeAd).ToArray();

                    CommonUtil.DoProcedureCall(() =>
                    {
                        addCreativeRequest request = new addCreativeRequest()
                        {
                            creativeTypes = creativeList,
                        };

                        addCreativeResponse response = service.DoRequest<addCreativeRequest, addCreativeResponse>("addCreative", request);
                        // Replaces the sent list with the returned creatives, so the ids read
                        // below are those the server assigned.
                        creativeList = response == null ? null : response.creativeTypes;
                    });

                    // Header errors for this batch are recorded against createObjects from
                    // position startIdx.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage, createObjects, startIdx);

                    long[] succIds = null;
                    if (creativeList != null)
                    {
                        succIds = creativeList.Select(x => x.creativeId).ToArray();
                        ErrorUtil.AnalyzeCreateObjectsResults(succIds, failedObjects, errorMessage, createObjects, startIdx);
                    }

                    if (succIds != null)
                    {
                        // Only positive ids are returned, so returnIds can be shorter than the
                        // input.
                        returnIds.AddRange(succIds.Select(x => x).Where(c => c > 0));
                    }
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    // Each message is prefixed with CRLF; the first two characters are removed
                    // before throwing.
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in createObjects.GetRange(startIdx, endIdx - startIdx))
                    {
                        // Dictionary.Add throws if the same object already has an entry, for
                        // example when the input lists one object twice.
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is reported with code -1 and the exception's message.
                    ExceptionHandler.LogError(ex);
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in createObjects.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }

                // A failed batch does not stop the loop; later batches are still sent.
                startIdx = endIdx;
            }

            // The decision rests on failedObjects; returnIds lets the caller keep the ads that
            // were created before or alongside the failures.
            if (failedObjects.Count > 0)
            {
                errorMessage.Remove(0, 2);
                throw new SEMObjectOnlineServiceCreateException(failedObjects, returnIds, errorMessage.ToString());
            }

            return returnIds;
        }

        /// <summary>
        /// Sends changed ads in batches. originalObjects[i] must be the pre-edit copy of the i-th
        /// item of objects, because the two are paired only by position.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            List<SEMObjectBase> newAds = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(newAds.Count);
            StringBuilder errorMessage = new StringBuilder(1024);
            List<CreativeType> modifyObjects = new List<CreativeType>(newAds.Count);

            // Declared outside the loop so the for increment can move startIdx to the end of the
            // previous batch.
            int endIdx = 0;
            for (int startIdx = 0; startIdx < newAds.Count; startIdx = endIdx)
            {
                // One buffer is reused, and cleared for each batch.
                modifyObjects.Clear();
                endIdx = Math.Min(startIdx + _batchMaxNumber, newAds.Count);
                for (int i = startIdx; i < endIdx; i++)
                {
                    PhoenixAd origin = originalObjects[i] as PhoenixAd;
                    PhoenixAd newAd = newAds[i] as PhoenixAd;

                    // Starts from an ad with only the id set, so a parent or pause flag that did
                    // not change is left out of the request.
                    PhoenixAd TempAd = new PhoenixAd(newAd.ID);

                    // A negative original id sends both fields whatever their values. Example:
                    // original id 42 with Pause false both before and after leaves Pause unset,
                    // while an original id of -1 sends it.
                    if (origin.ID < 0 || origin.ParentID != newAd.ParentID)
                    {
                        TempAd.ParentID = newAd.ParentID;
                    }

                    if (origin.ID < 0 || origin.Pause != newAd.Pause)
                    {
                        TempAd.Pause = newAd.Pause;
                    }

                    // Text and URL fields are always sent, changed or not.
                    TempAd.Title = newAd.Title;
                    TempAd.Description1 = newAd.Description1;
                    TempAd.Description2 = newAd.Description2;
                    TempAd.LinkUrl = newAd.LinkUrl;
                    TempAd.MobileLinkUrl = newAd.MobileLinkUrl;
                    TempAd.ShowUrl = newAd.ShowUrl;
                    TempAd.MobileShowUrl = newAd.MobileShowUrl;

                    modifyObjects.Add(TempAd.NativeAd);
                }

                try
                {
                    var creativeTemp = modifyObjects.ToArray();
                    CommonUtil.DoProcedureCall(() =>
                    {
                        updateCreativeRequest request = new updateCreativeRequest()
                        {
                            creativeTypes = creativeTemp,
                        };

                        var response = service.DoRequest<updateCreativeRequest, updateCreativeResponse>("updateCreative", request);
                        creativeTemp = response == null ? null : response.creativeTypes;
                    });

                    // Only the header is inspected; the returned creatives are not used.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage, newAds, startIdx);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in newAds.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in newAds.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
            }

            // Throws as soon as any message was collected; no ids are returned, because updates
            // produce none.
            if (errorMessage.Length > 0)
            {
                errorMessage.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjects, errorMessage.ToString());
            }
        }

        /// <summary>
        /// Deletes by id in batches of _batchMaxNumber and throws one exception listing the failed
        /// objects once every batch has run.
        /// </summary>
        public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
        {
            int startIdx = 0;
            List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objList.Count);
            StringBuilder errorMessage = new StringBuilder(1024);


            while (startIdx < objList.Count)
            {
                Action deleteAction = null;

                int endIdx = Math.Min(startIdx + _batchMaxNumber, objList.Count);

                try
                {
                    if (deleteAction == null)
                    {
                        // The lambda reads startIdx and endIdx when it runs, so it must run before
                        // startIdx advances at the end of the loop body.
                        deleteAction = () =>
                        {
                            deleteCreativeRequest request = new deleteCreativeRequest()
                            {
                                creativeIds = objList.GetRange(startIdx, endIdx - startIdx).Select(x => x.ID).ToArray(),
                            };

                            // The response body is ignored; success or failure comes only from the
                            // header.
                            service.DoRequest<deleteCreativeRequest, deleteCreativeResponse>("deleteCreative", request);
                        };
                    }

                    CommonUtil.DoProcedureCall(deleteAction);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage, objList, startIdx);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in objList.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in objList.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }

                startIdx = endIdx;
            }

            if (errorMessage.Length > 0)
            {
                errorMessage.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjects, errorMessage.ToString());
            }
        }

        /// <summary>
        /// Activates only ads whose IsActive is false, 100 ids per request. It returns the objects
        /// the server sent back, with their status converted. Header errors go into the out
        /// dictionary, while exceptions from the request itself are not caught here.
        /// </summary>
        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects,
            out Dictionary<SEMObjectBase, string> failedObjects)
        {
            failedObjects = new Dictionary<SEMObjectBase, string>();
            List<long> objIds = new List<long>();
            List<SEMObjectBase> objList = new List<SEMObjectBase>();
            StringBuilder errorMessage = new StringBuilder();

            List<SEMObjectBase> retObjList = new List<SEMObjectBase>(objList.Count);
            List<CreativeType> retCreativeTypes = new List<CreativeType>();

            int startIndex = 0, endIndex;

            // objIds and objList are filled together, so a position in one is the same position in
            // the other.
            foreach (SEMObjectBase item in semObjects)
            {
                if (!((PhoenixAd)item).IsActive)
                {
                    objIds.Add(item.ID);
                    objList.Add(item);
                }
            }

            while (startIndex < objList.Count)
            {
                endIndex = Math.Min(startIndex + 100, objList.Count);

                CreativeType[] retTypes = CommonUtil.DoFunctionCall(() =>
                {
                    activateCreativeRequest request = new activateCreativeRequest()
                    {
                        creativeIds = objList.GetRange(startIndex, endIndex - startIndex).Select(x => x.ID).ToArray()
                    };

                    var response = service.DoRequest<activateCreativeRequest, activateCreativeResponse>("activateCreative", request);
                    if (response != null)
                    {
                        return response.creativeTypes;
                    }
                    else
                    {
                        return null;
                    }
                });

                if (retTypes != null)
                {
                    retCreativeTypes.AddRange(retTypes);
                }

                // Header errors for this batch are recorded against objList from startIndex.
                ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage, objList, startIndex);

                startIndex = endIndex;
            }

            if (retCreativeTypes != null)
            {
                foreach (CreativeType type in retCreativeTypes)
                {
                    // Maps each returned creative to its source object by id; a refused creative
                    // comes back with an id not in objIds (0) and is left out.
                    if (!objIds.Contains(type.creativeId)) continue;
                    // IndexOf in objIds gives the matching position in objList. For example,
                    // objIds [7, 9] and a returned id 9 select objList[1]. The returned status
                    // text is converted to a code and written into the object's own CreativeType.
                    SEMObjectBase item = objList[objIds.IndexOf(type.creativeId)];
                    ((CreativeType)item.NativeObject).status = int.Parse(PhoenixManagementObjects.MaterialStatus.MaterialStatusEngine.ConvertAdStatusApiValue2Code(type.status.ToString()));
                    retObjList.Add(item);
                }
            }

            return retObjList;
        }

        /// <summary>
        /// Asks status only for items whose LocalStatus is not Original, in batches of 20000; the
        /// result maps creative id to status text.
        /// </summary>
        public Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allAds)
        {
            Dictionary<long, string> result = new Dictionary<long, string>();

            List<SEMObjectBase> objList = allAds.Where(item => item.LocalStatus != SEMObjectStatus.Original)
                .ToList();
            // When nothing qualifies, an empty dictionary is returned without any request.
            if (objList == null || objList.Count() == 0)
            {
                return result;
            }

            int startIndex = 0, endIndex;
            while (startIndex < objList.Count())
            {
                endIndex = Math.Min(startIndex + _batchKeywordAd, objList.Count());
                long[] creativeIds = new long[endIndex - startIndex];
                int i = 0;

                // The inner loop moves startIndex itself, so the outer loop ends after the last
                // batch; 25000 items are sent as 20000, then 5000.
                while (startIndex < endIndex)
                {
                    creativeIds[i++] = objList[startIndex].ID;
                    startIndex++;
                }

                var creativeStatus = CommonUtil.DoFunctionCall(() =>
                {
                    getCreativeStatusRequest request = new getCreativeStatusRequest()
                    {
                        ids = creativeIds,
                        type = 7,
                    };

                    var response = service.DoRequest<getCreativeStatusRequest, getCreativeStatusResponse>("getCreativeStatus", request);
                    if (response != null)
                    {
                        return response.creativeStatus;
                    }
                    else
                    {
                        return null;
                    }
                });

                // Each batch's header is checked before that batch's statuses are added.
                ErrorUtil.CheckResponseHeader(service.ResHeaderValue);

                if (creativeStatus != null)
                {
                    foreach (StatusType item in creativeStatus)
                    {
                        // Add throws if the same id appears twice in the replies.
                        result.Add(item.id, item.status.ToString());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// With a change set and null ids, the creatives that the change set marks new or modified
        /// are fetched; only those of parent are kept.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<long> ids)
        {
            List<long> idsList = new List<long>();
            bool addDeleteObjects = false;
            List<SEMObjectBase> deletedObjects = new List<SEMObjectBase>();

            // Without a change set, ids must not be null.
            if (changedItems == null)
            {
                idsList = new List<long>(ids);
            }
            else
            {
                // Explicit ids take precedence over the change set.
                idsList = new List<long>(ids ?? changedItems.AdItems.Where(x => x.Value == SEMObjectServerStatus.New || x.Value == SEMObjectServerStatus.Modified).Select(x => x.Key));
            }

            // An empty id list returns an empty array without any request.
            if (!addDeleteObjects && idsList.Count() == 0)
            {
                return new SEMObjectBase[0];
            }

            List<SEMObjectBase> retObjList = new List<SEMObjectBase>(idsList.Count);
            StringBuilder errorMessage = new StringBuilder(1024);
            List<SEMObjectBase> retAdList = new List<SEMObjectBase>(idsList.Count);

            int index = 0, end;
            while (index < idsList.Count)
            {
                // end is inclusive, so each range has end - index + 1 ids. For 45 ids and a batch
                // size of 20, end is 19, 39 and 44.
                end = Math.Min(index + _batchMaxNumber, idsList.Count) - 1;

                //active ad
                CreativeType[] activeAdsList = CommonUtil.DoFunctionCall(() =>
                {
                    getCreativeByCreativeIdRequest request = new getCreativeByCreativeIdRequest()
                    {
                        creativeIds = idsList.GetRange(index, end - index + 1).ToArray(),
                        getTemp = 0,
                        getTempSpecified = true
                    };
                    var response = service.DoRequest<getCreativeByCreativeIdRequest, getCreativeByCreativeIdResponse>("getCreativeByCreativeId", request);
                    if (response != null)
                    {
                        return response.creativeTypes;
                    }
                    else
                    {
                        return null;
                    }
                });

                if (ErrorUtil.HasResponseError(service.ResHeaderValue))
                {
                    // On a header error the failed objects are built from the parent's Ads, so
                    // parent must be a PhoenixAdGroup. The filled list is then passed to the check
                    // that follows.
                    ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixAd, index, idsList, retObjList, service.ResHeaderValue, ((PhoenixAdGroup)parent).Ads.ToList<SEMObjectBase>());
                }

                ErrorUtil.CheckResHeaderAndThrow(retObjList, service.ResHeaderValue);

                //temp adIds
                CreativeType[] tempAdsList = CommonUtil.DoFunctionCall(() =>
                {
                    getCreativeByCreativeIdRequest request = new getCreativeByCreativeIdRequest()
                    {
                        creativeIds = idsList.GetRange(index, end - index + 1).ToArray(),
                        getTemp = 1,
                        getTempSpecified = true,
                    };

                    var response = service.DoRequest<getCreativeByCreativeIdRequest, getCreativeByCreativeIdResponse>("getCreativeByCreativeId", request);
                    if (response != null)
                    {
                        return response.creativeTypes;
                    }
                    else
                    {
                        return null;
                    }
                });

                if (ErrorUtil.HasResponseError(service.ResHeaderValue))
                {
                    // Cleared so that the list passed on reflects only the temp request's
                    // failures.
                    retObjList.Clear();
                    ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixAd, index, idsList, retObjList, service.ResHeaderValue, ((PhoenixAdGroup)parent).Ads.ToList<SEMObjectBase>());
                }

                ErrorUtil.CheckResHeaderAndThrow(retObjList, service.ResHeaderValue);

                // Live creatives are filtered to the parent's ad group, so ids from other groups
                // drop out; temp creatives are passed unfiltered.
                retAdList.AddRange(CommonUtil.ConvertAds(parent, activeAdsList == null ? null : activeAdsList.Where(x => x.adgroupId == parent.ID).ToArray(), tempAdsList).Cast<SEMObjectBase>());

                index = end + 1;
            }

            // Each result takes its server status from the change set; ids not listed there keep
            // the status ConvertAds gave them.
            if (changedItems != null)
            {
                SEMObjectServerStatus adStatus = SEMObjectServerStatus.Nothing;

                foreach (SEMObjectBase item in retAdList)
                {
                    if (changedItems.AdItems.TryGetValue(item.ID, out adStatus))
                    {
                        item.ServerStatus = adStatus;
                    }
                }

                if (addDeleteObjects)
                {
                    foreach (SEMObjectBase item in deletedObjects)
                    {
                        item.ServerStatus = SEMObjectServerStatus.Deleted;
                        retAdList.Add(item);
                    }
                }
            }

            return retAdList.Cast<SEMObjectBase>();
        }

        /// <summary>
        /// Requires a user and builds a creative-service client with the configured timeout and an
        /// auth header made from user and account.
        /// </summary>
        private JSONAPIService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            return new JSONAPIService(ServiceType.CreativeService, _timeout)
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
            };
        }
    }
}
