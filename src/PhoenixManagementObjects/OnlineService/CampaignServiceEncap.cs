/*
 * Wraps the online campaign API behind the material online service interface. It reads campaigns,
 * either all of them or by id, and creates, updates and deletes them in batches of at most
 * _batchMaxNumber. The constructor builds one JSONAPIService with an auth header taken from the
 * user and account, and every request goes through it. After each request the code reads the
 * service's ResHeaderValue to find errors. The write methods slice their input into consecutive
 * index ranges and send one request per range. They record failed objects in a dictionary and in a
 * message buffer, then throw one exception after all batches have run. Updates send only the
 * fields PropertiesFilter finds changed. Monitor creation, activation and status queries throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Services.Protocols;
using GarveRel.Shared;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;

using Newtonsoft.Json;
using GarveRel.LocationManagement;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class CampaignServiceEncap : IMaterialOnlineService
    {
        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        /// <summary>
        /// Built once in the constructor and reused; ResHeaderValue describes only the latest
        /// request, so each method reads it right after its call, before the next batch is sent.
        /// </summary>
        private JSONAPIService service;
        /// <summary>
        /// Largest number of campaigns or ids sent in one request; writes and by-id reads cut their
        /// input into ranges of this size.
        /// </summary>
        private int _batchMaxNumber;

        public CampaignServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account, int batchMaxNumber)
        {
            this._timeout = timeOut;
            this._user = user;
            this._account = account;
            this._batchMaxNumber = batchMaxNumber;
            // Must run after the fields above are assigned, because GetService reads _user,
            // _account and _timeout; a null user makes construction fail with ArgumentException.
            this.service = GetService();
        }

        #region IMaterialOnlineService Members

        public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null changedItems means a full fetch of every campaign under the account; otherwise
        /// only the ids of changed campaigns are fetched, through GetObjectsByIds.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            List<long> campaignIds = new List<long>();
            if (changedItems == null)
            {
                Func<com.phoenix.v2.CampaignType[]> theCall = () =>
                    {

                        com.phoenix.v2.GetAllCampaignRequest request = new com.phoenix.v2.GetAllCampaignRequest();
                        com.phoenix.v2.GetAllCampaignResponse response = this.service.DoRequest<com.phoenix.v2.GetAllCampaignRequest, com.phoenix.v2.GetAllCampaignResponse>("getAllCampaign", request);
                        if (response != null)
                        {
                            return response.campaignTypes;
                        }

                        return null;
                    };

                // The lambda returns null when the service gives no response, so campaignInOnline
                // can be null when it reaches the error check and the conversion.
                com.phoenix.v2.CampaignType[] campaignInOnline = CommonUtil.DoFunctionCall(theCall);
                bool hasCampaignIPExcludeError = false;
                // The helper takes the array by ref and may replace it; the header is checked
                // against the parent only when it reports the IP-exclude error.
                ErrorUtil.CheckCampaignIPExcludeError(this.service.ResHeaderValue, ref campaignInOnline, out hasCampaignIPExcludeError);
                if (hasCampaignIPExcludeError)
                {
                    ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { parent }, this.service.ResHeaderValue);
                }

                return CommonUtil.ConvertCampaign(parent, campaignInOnline).Cast<SEMObjectBase>();
            }
            else
            {
                // The keys of CampaignIds are the campaign ids to fetch; their order decides how
                // they are split into batches.
                campaignIds.AddRange(changedItems.CampaignIds.Keys);
                return GetObjectsByIds(changedItems, parent, campaignIds);
            }
        }

        public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            // objList and semObjects hold the same objects in the same order, so an index into one
            // names the same campaign in the other.
            List<PhoenixCampaign> objList = objects.Cast<PhoenixCampaign>().ToList();

            List<SEMObjectBase> semObjects = new List<SEMObjectBase>(objects);
            // semObjects holds the same objects as objList. It is used as the SEMObjectBase view for
            // the error helpers and the failure map.
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(semObjects.Count);
            StringBuilder sb = new StringBuilder(1024);

            List<long> newObjectIds = new List<long>(semObjects.Count);
            int startIdx = 0;
            // Region codes are rewritten in place on the caller's campaigns before any request is
            // sent, first through GetUpdateValueDollar, then through ConvertCode2ApiValue.
            objList.ForEach(o =>
            {
                o.RegionTarget = PhoenixUtility.ConvertCode2ApiValue(CommonUtil.GetUpdateValueDollar(o.RegionTarget));
            });

            while (startIdx < objList.Count)
            {
                // end is exclusive; with 25 objects and a batch size of 10 the ranges are [0,10),
                // [10,20) and [20,25).
                int end = Math.Min(startIdx + this._batchMaxNumber, objList.Count);
                try
                {
                    // The array holds the campaigns' own NativeCampaign objects, so the flag
                    // changes below also change the caller's campaigns.
                    com.phoenix.v2.CampaignType[] plan = objList.GetRange(startIdx, end - startIdx).Select(x => x.NativeCampaign).ToArray();
                    foreach (com.phoenix.v2.CampaignType campaignItem in plan)
                    {
                        // A zero budget is marked unspecified, so the request leaves the budget
                        // out.
                        if (campaignItem.budget == 0)
                        {
                            campaignItem.budgetSpecified = false;
                        }

                        // A device of 0 marks the price ratio as specified; any other device marks
                        // the device field as specified instead.
                        if (campaignItem.device == 0)
                        {
                            campaignItem.priceRatioSpecified = true;
                        }
                        else
                        {
                            campaignItem.deviceSpecified = true;
                        }
                    }
                    Action theCall = () =>
                         {
                             com.phoenix.v2.AddCampaignRequest request = new com.phoenix.v2.AddCampaignRequest
                             {
                                 campaignTypes = plan
                             };


                             com.phoenix.v2.AddCampaignResponse response = this.service.DoRequest<com.phoenix.v2.AddCampaignRequest, com.phoenix.v2.AddCampaignResponse>("addCampaign", request);
                             // plan is captured by the lambda, so this reassignment replaces the
                             // sent array with the campaigns the service returned, or with null
                             // when there is no response.
                             plan = response == null ? null : response.campaignTypes;

                         };
                    CommonUtil.DoProcedureCall(theCall);

                    // startIdx lets the helper map per-item errors in the response header onto the
                    // matching objects of this batch in semObjects.
                    ErrorUtil.CollectErrorMessage(this.service.ResHeaderValue, failedObjects, sb, semObjects, startIdx);

                    // The returned ids are matched to the batch by position, starting at startIdx
                    // in semObjects.
                    long[] newIds = null;
                    if (plan != null)
                    {
                        newIds = plan.Select(x => x.campaignId).ToArray();
                        ErrorUtil.AnalyzeCreateObjectsResults(newIds, failedObjects, sb, semObjects, startIdx);
                    }

                    if (newIds != null)
                    {
                        // Only positive ids are kept, so the result leaves out campaigns that came
                        // back without a valid id.
                        newObjectIds.AddRange(newIds.Where(c => c > 0));
                    }
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    // The SOAP fault code name is parsed as an integer error code, and every
                    // object in the batch gets the same message.
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in semObjects.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    // For any other exception the code -1 and the exception text form the message,
                    // and the whole batch is marked failed.
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in semObjects.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
                startIdx = end;
            }

            // The exception carries the ids already created, so the caller can tell which
            // campaigns exist online even though others failed.
            if (failedObjects.Count > 0)
            {
                // Each message is prefixed with "\r\n"; removing the first two characters drops
                // the leading separator.
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceCreateException(failedObjects, newObjectIds, sb.ToString(), null);
            }

            return newObjectIds;
        }

        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            // originalObjects must line up with objects by index, because originalObjects[i] is
            // read for each i.
            List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
            List<com.phoenix.v2.CampaignType> campaignsToUpdate = new List<com.phoenix.v2.CampaignType>(objList.Count);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objList.Count);
            StringBuilder sb = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < objList.Count; )
            {
                // The list is reused, so it is cleared at the start of each batch.
                campaignsToUpdate.Clear();
                int end = Math.Min(startIdx + this._batchMaxNumber, objList.Count);
                for (int i = startIdx; i < end; ++i)
                {
                    PhoenixCampaign oldCampaign = originalObjects[i] as PhoenixCampaign;
                    PhoenixCampaign newCampaign = objList[i] as PhoenixCampaign;
                    // The update object starts with only the ID; PropertiesFilter copies in the
                    // fields that differ, so unchanged fields stay out of the request.
                    PhoenixCampaign pCampaign = new PhoenixCampaign(newCampaign.ID);

                    PropertiesFilter(newCampaign, oldCampaign, ref pCampaign);
                    campaignsToUpdate.Add(pCampaign.NativeCampaign);
                }

                try
                {
                    com.phoenix.v2.CampaignType[] campainArray = campaignsToUpdate.ToArray();
                    Action theCall = () =>
                        {
                            com.phoenix.v2.UpdateCampaignRequest request = new com.phoenix.v2.UpdateCampaignRequest
                            {
                                campaignTypes = campainArray
                            };

                            com.phoenix.v2.UpdateCampaignResponse response = this.service.DoRequest<com.phoenix.v2.UpdateCampaignRequest, com.phoenix.v2.UpdateCampaignResponse>("updateCampaign", request);
                            campainArray = response == null ? null : response.campaignTypes;
                        };
                    CommonUtil.DoProcedureCall(theCall);

                    // startIdx lets per-item errors in the response header be mapped onto this
                    // batch's objects in objList.
                    ErrorUtil.CollectErrorMessage(this.service.ResHeaderValue, failedObjects, sb, objList, startIdx);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in objList.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in objList.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
                startIdx = end;
            }

            // Unlike creation, this checks the message buffer rather than the failure map before
            // throwing.
            if (sb.Length > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjects, sb.ToString(), null);
            }
        }

        public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
        {
            int startIdx = 0;
            List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objList.Count);
            StringBuilder sb = new StringBuilder(1024);

            while (startIdx < objList.Count)
            {
                Action theCall = null;
                int end = Math.Min(startIdx + this._batchMaxNumber, objList.Count);
                try
                {
                    // The lambda reads startIdx and end when it runs; it runs inside this
                    // iteration, before startIdx moves on at the end of the loop.
                    theCall = () =>
                         {
                             com.phoenix.v2.DeleteCampaignRequest request = new com.phoenix.v2.DeleteCampaignRequest
                             {
                                 campaignIds = objList.GetRange(startIdx, end - startIdx).Select(x => x.ID).ToArray()
                             };

                             this.service.DoRequest<com.phoenix.v2.DeleteCampaignRequest, com.phoenix.v2.DeleteCampaignResponse>("deleteCampaign", request);
                         };
                    CommonUtil.DoProcedureCall(theCall);

                    // Per-item errors in the header are mapped onto objList starting at startIdx,
                    // as in the other write methods.
                    ErrorUtil.CollectErrorMessage(this.service.ResHeaderValue, failedObjects, sb, objList, startIdx);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase obj in objList.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase obj in objList.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
                startIdx = end;
            }

            if (sb.Length > 0)
            {
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjects, sb.ToString(), null);
            }
        }

        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects)
        {
            failedObjects = new Dictionary<SEMObjectBase, string>();
            throw new NotSupportedException();
        }

        public Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allItems)
        {
            throw new NotSupportedException();
        }
        #endregion IMaterialOnlineService Members

        /// <summary>
        /// Ids are fetched in batches and turned into campaign objects under parent; when
        /// changedItems is given, each returned campaign gets its server status from it.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<long> ids)
        {
            bool isAllWmObjectsCreatedInOnline = false;

            List<SEMObjectBase> wmObjList = new List<SEMObjectBase>();
            List<long> idsList = new List<long>();

            if (ids != null)
            {
                idsList = new List<long>(ids);
            }

            // With no ids, an empty array is returned and no request is made.
            if (!isAllWmObjectsCreatedInOnline && idsList.Count() == 0)
            {
                return new SEMObjectBase[] { };
            }
            List<SEMObjectBase> failedWmObjs = new List<SEMObjectBase>(idsList.Count);

            List<SEMObjectBase> uploadedWmObjs = new List<SEMObjectBase>(idsList.Count);
            for (int i = 0; i < idsList.Count; )
            {
                // Here end is inclusive; with 25 ids and a batch size of 10, i and end go 0..9,
                // 10..19 and 20..24, and GetRange takes end - i + 1 ids.
                int end = Math.Min(i + this._batchMaxNumber, idsList.Count) - 1;
                // The lambda reads i and end when it runs, which is before i moves on.
                Func<com.phoenix.v2.CampaignType[]> theCall = () =>
                    {

                        com.phoenix.v2.GetCampaignByCampaignIdRequest request = new com.phoenix.v2.GetCampaignByCampaignIdRequest() { campaignIds = idsList.GetRange(i, end - i + 1).ToArray() };
                        com.phoenix.v2.GetCampaignByCampaignIdResponse response = this.service.DoRequest<com.phoenix.v2.GetCampaignByCampaignIdRequest, com.phoenix.v2.GetCampaignByCampaignIdResponse>("getCampaignByCampaignId", request);
                        if (response != null)
                        {
                            return response.campaignTypes;
                        }

                        return null;
                    };
                com.phoenix.v2.CampaignType[] onlineCampaigns = CommonUtil.DoFunctionCall(theCall);
                bool hasCampaignIPExcludeError = false;
                ErrorUtil.CheckCampaignIPExcludeError(this.service.ResHeaderValue, ref onlineCampaigns, out hasCampaignIPExcludeError);
                if (hasCampaignIPExcludeError)
                {
                    // On an IP-exclude error, the failed campaigns for this batch are collected
                    // from the parent's children, using the batch start i and the id list, before
                    // the header is checked against them.
                    ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixCampaign, i, idsList, failedWmObjs, this.service.ResHeaderValue, parent.Children.ToList());
                    ErrorUtil.CheckResHeaderAndThrow(failedWmObjs, this.service.ResHeaderValue);
                }

                uploadedWmObjs.AddRange(CommonUtil.ConvertCampaign(parent, onlineCampaigns).Cast<SEMObjectBase>().ToList());
                // The next batch starts just after the inclusive end.
                i = end + 1;
            }
            if (changedItems != null)
            {
                SEMObjectServerStatus campaignServerStatus = SEMObjectServerStatus.Nothing;
                foreach (SEMObjectBase campaign in uploadedWmObjs)
                {

                    // Only campaigns found in CampaignItems get a new status; the others keep the
                    // status they already had.
                    if (changedItems.CampaignItems.TryGetValue(campaign.ID, out campaignServerStatus))
                    {
                        campaign.ServerStatus = campaignServerStatus;
                    }

                }

                if (isAllWmObjectsCreatedInOnline)
                {
                    foreach (SEMObjectBase wmObj in wmObjList)
                    {
                        wmObj.ServerStatus = SEMObjectServerStatus.New;
                        uploadedWmObjs.Add(wmObj);
                    }
                }
            }

            return uploadedWmObjs.Cast<SEMObjectBase>();
        }

        private JSONAPIService GetService()
        {
            if (this._user == null)
            {
                throw new ArgumentException();
            }

            // The auth header is built from the user and account once, and then used by every
            // request this instance makes.
            return new JSONAPIService(ServiceType.CampaignService, this._timeout) { AuthHeaderValue = CommonUtil.GetAuthHeader(this._user, this._account) };
        }

        /// <summary>
        /// Copies each field from newItem into itemToUpdate when it differs from originalItem; a
        /// negative original ID makes every field be copied.
        /// </summary>
        private void PropertiesFilter(PhoenixCampaign newItem, PhoenixCampaign originalItem, ref PhoenixCampaign itemToUpdate)
        {
            if (originalItem.ID < 0 || (originalItem.Pause != newItem.Pause))
            {
                itemToUpdate.Pause = newItem.Pause;
            }
            if (originalItem.ID < 0 || originalItem.Name != newItem.Name)
            {
                itemToUpdate.Name = newItem.Name;
            }

            if (originalItem.ID < 0 || originalItem.Budget != newItem.Budget)
            {
                itemToUpdate.Budget = newItem.Budget;
            }
            // Region targets are compared in order; a changed list is sent through
            // ConvertCode2ApiValue, unlike the exclude lists below, which go through
            // GetUpdateValueDollar.
            if (originalItem.ID < 0 || !(ObjectListUtility.CompareStringArrayWithOrder(originalItem.RegionTarget, newItem.RegionTarget, true)))
            {
                itemToUpdate.RegionTarget = PhoenixUtility.ConvertCode2ApiValue(newItem.RegionTarget);
            }
            if (originalItem.ID < 0 || !(ObjectListUtility.CompareStringArrayWithOrder(originalItem.ExcludeIp, newItem.ExcludeIp, true)))
            {
                itemToUpdate.ExcludeIp = CommonUtil.GetUpdateValueDollar(newItem.ExcludeIp);
            }
            if (originalItem.ID < 0 || !(ObjectListUtility.CompareStringArrayWithOrder(originalItem.ExcludeWord, newItem.ExcludeWord, true)))
            {
                itemToUpdate.ExcludeWord = CommonUtil.GetUpdateValueDollar(newItem.ExcludeWord);
            }
            // Schedules are compared by their start time, end time and weekday, and are sent
            // through GetScheduleValue.
            if (originalItem.ID < 0 || !(CompareScheduleArrayWithOrder(originalItem.Schedule, newItem.Schedule)))
            {
                itemToUpdate.Schedule = CommonUtil.GetScheduleValue(newItem.Schedule);
            }
            if (originalItem.ID < 0 || (originalItem.ShowProb != newItem.ShowProb))
            {
                itemToUpdate.ShowProb = newItem.ShowProb;
            }
            if (originalItem.ID < 0 || !(ObjectListUtility.CompareStringArrayWithOrder(originalItem.ExactNegativeWord, newItem.ExactNegativeWord, true)))
            {
                itemToUpdate.ExactNegativeWord = CommonUtil.GetUpdateValueDollar(newItem.ExactNegativeWord);
            }
            // Offline times are compared position by position, so the same entries in another
            // order count as a change.
            if (originalItem.ID < 0 || !(CompareBudgetOfflineTimeArrayWithOrder(originalItem.BudgetOfflineTime, newItem.BudgetOfflineTime)))
            {
                itemToUpdate.BudgetOfflineTime = newItem.BudgetOfflineTime;
            }
            // The mobile price ratio is sent only when the new device is 0, and then its specified
            // flag is set on the native campaign so that the value goes out.
            if (originalItem.ID < 0 || originalItem.MobilePriceRatio != newItem.MobilePriceRatio)
            {
                if (newItem.Device == 0)
                {
                    itemToUpdate.NativeCampaign.priceRatioSpecified = true;
                    itemToUpdate.MobilePriceRatio = newItem.MobilePriceRatio;
                }
            }
        }

        /// <summary>
        /// Two null arrays are equal and a single null is not; otherwise lengths must match and
        /// each entry of arrA must have an entry in arrB with the same start time, end time and
        /// weekday, in any position.
        /// </summary>
        private static bool CompareScheduleArrayWithOrder(com.phoenix.v2.ScheduleTypeSchedule[] arrA, com.phoenix.v2.ScheduleTypeSchedule[] arrB)
        {
            if ((arrA == null && arrB != null) || (arrA != null && arrB == null))
            {
                return false;
            }
            if (arrA == null && arrB == null)
            {
                return true;
            }

            if (arrA.Length != arrB.Length)
            {
                return false;
            }
            for (int i = 0; i < arrA.Length; i++)
            {
                if (arrB.Where(x => x.startTime == arrA[i].startTime && x.endTime == arrA[i].endTime && x.weekDay == arrA[i].weekDay).Count() == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Two null arrays are equal and a single null is not; otherwise entries must match at the
        /// same index in both flag and time.
        /// </summary>
        private static bool CompareBudgetOfflineTimeArrayWithOrder(PhoenixBudgetOfflineTime[] arrA, PhoenixBudgetOfflineTime[] arrB)
        {

            if ((arrA == null && arrB != null) || (arrA != null && arrB == null))
            {
                return false;
            }
            if (arrA == null && arrB == null)
            {
                return true;
            }

            if (arrA.Length != arrB.Length)
            {
                return false;
            }

            for (int i = 0; i < arrA.Length; i++)
            {
                if (arrA[i].flag != arrB[i].flag)
                {
                    return false;
                }
                if (arrA[i].time != arrB[i].time)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
