/*
 * Wraps the folder JSON service for the monitor objects of one account. The constructor builds one
 * JSONAPIService with the user and account auth header. Every method sends its requests through
 * that service and then reads service.ResHeaderValue, so the header must be read right after the
 * call it belongs to. Reading returns all of the account's monitors, whatever parent is passed.
 * Create and delete cut the input into slices of _batchMaxNumber and gather per-object failures
 * and one joined message across all slices. They throw once at the end if any slice failed, while
 * update, activation, status and lookup by ID throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using System.Web.Services.Protocols;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// 监控对象信息先以整体账户同步的形式进行，后续考虑使用父对象请求的形式
    /// </summary>
    public class MonitorServiceEncap : IMaterialOnlineService
    {
        /// <summary>
        /// The service is built once, so every later call shares its auth header and its
        /// ResHeaderValue; GetService throws ArgumentException here when user is null.
        /// </summary>
        public MonitorServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account, int batchMaxNumber)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            _batchMaxNumber = batchMaxNumber;

            service = GetService();
        }

        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        private JSONAPIService service;
        /// <summary>
        /// Slice size for create and delete, so each request carries at most this many objects; for
        /// example, 250 objects with a size of 100 go out as 100, 100 and 50.
        /// </summary>
        private int _batchMaxNumber;
        /// <summary>
        /// In CreateNewMonitors each slice gets at most retry + 1 requests, and failures are
        /// recorded only once the attempt count is above retry; with 1, the first attempt records
        /// nothing and the second attempt is the last.
        /// </summary>
        private int retry = 1;//注意：只有重试机制等于1时，才会建议和删除相关的监控对象ID、重试错误信息
        #region IMaterialOnlineService 成员

        /// <summary>
        /// Ignores changedItems and parent and reads every monitor of the account held by this
        /// instance.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            return GetObjectsByAccount(_account);
        }

        /// <summary>
        /// The request runs with the auth of the constructor's account; the account argument is
        /// only the object that header errors are charged to.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByAccount(SEMObjectBase account)
        {
            com.phoenix.v2.FolderMonitor[] folderMonitors = CommonUtil.DoFunctionCall<com.phoenix.v2.FolderMonitor[]>(() =>
            {
                com.phoenix.v2.getMonitorWordByFolderIdRequest request = new com.phoenix.v2.getMonitorWordByFolderIdRequest
                {
                    folderIds = null
                };

                com.phoenix.v2.getMonitorWordByFolderIdResponse result = service.DoRequest<com.phoenix.v2.getMonitorWordByFolderIdRequest, com.phoenix.v2.getMonitorWordByFolderIdResponse>("getMonitorWordByFolderId", request);
                // A null response gives a null array, which is passed on to ConvertMonitor.
                if (result != null)
                {
                    return result.folderMonitors;
                }

                return (com.phoenix.v2.FolderMonitor[])null;
            });
            // Checked after DoFunctionCall returns, so the header belongs to this request; an
            // error in it throws before any conversion.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { account }, service.ResHeaderValue);
            return CommonUtil.ConvertMonitor(folderMonitors).Cast<SEMObjectBase>();
        }

        /// <summary>
        /// 按范围（创建/编辑/删除）请求前，必须要求之前对象是可用的，按照这种情况统一调用时，需要将媒体数据服务的ID和验证密钥传入
        /// 创建监控对象接口限制10万个，因此无需关注100个限制问题了
        /// </summary>
        public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            // A copy of every input; each batch tracks its own pending items so the error helpers
            // index into the list that is still pending.
            List<SEMObjectBase> inputObjects = new List<SEMObjectBase>(objects);

            // failedDict and totalSb span every slice, so one exception at the end reports all
            // failures, and results keeps the IDs created before any failure.
            Dictionary<SEMObjectBase, string> failedDict = new Dictionary<SEMObjectBase, string>(inputObjects.Count);
            StringBuilder totalSb = new StringBuilder(1024);
            List<long> results = new List<long>(inputObjects.Count);
            // Keyword ids (Monitor.id) of monitors that came back with a positive monitorId;
            // isFailedId tests against this list to pick what to resend.
            List<long> successfulKeywordIds = new List<long>(inputObjects.Count);

            int start = 0;
            List<PhoenixMonitor> allItems = objects.Cast<PhoenixMonitor>().ToList();
            while (start < allItems.Count)
            {
                // The last slice may be shorter: 7 objects with a size of 3 give the ranges 0-3,
                // 3-6 and 6-7.
                int end = Math.Min(start + _batchMaxNumber, allItems.Count);

                long[] newIds = null;
                try
                {
                    com.phoenix.v2.Monitor[] monitors = allItems.GetRange(start, end - start).Select(x => x.NativeMonitor).ToArray();
                    // declaredMonitors and pending are narrowed together after each attempt, so
                    // both keep matching the monitors still to be sent.
                    com.phoenix.v2.Monitor[] declaredMonitors = monitors;
                    List<SEMObjectBase> pending = inputObjects.GetRange(start, end - start);
                    int remainCount = 0;
                    // The loop ends when nothing is left to send, or through the break below after
                    // attempt retry + 1.
                    while (monitors.Length > 0)
                    {
                        remainCount++;
                        com.phoenix.v2.addMonitorWordRequest request = new com.phoenix.v2.addMonitorWordRequest
                        {
                            monitors = monitors
                        };
                        com.phoenix.v2.addMonitorWordResponse response = service.DoRequest<com.phoenix.v2.addMonitorWordRequest, com.phoenix.v2.addMonitorWordResponse>("addMonitorWord", request);

                        // A null response leaves monitors null, so nothing counts as created and
                        // the whole remaining slice is sent again.
                        monitors = (response == null) ? null : response.monitors;
                        LogUtil.Info(string.Format("新增关键词的监控对象{0}重试", (remainCount - 1).ToString()));
                        // Header errors are taken only on the last attempt, indexed from 0 into
                        // the objects still pending.
                        if (remainCount > retry)
                        { 
                            ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedDict, totalSb, pending, 0);
                        }
                        if (monitors != null)
                        {
                            newIds = monitors.Select(x => x.monitorId).ToArray();
                            if (newIds != null)
                            {
                                if (remainCount > retry)
                                {
                                    ErrorUtil.AnalyzeCreateObjectsResults(newIds, failedDict, totalSb, pending, 0);
                                }
                                // Only positive monitorIds count as created and are returned.
                                results.AddRange(newIds.Where(c => c > 0).ToArray());
                            }
                            // Successes are stored by keyword id rather than by the new monitorId,
                            // because the resend filter below compares keyword ids.
                            successfulKeywordIds.AddRange(monitors.Where(x => x.monitorId > 0).Select(x => x.id).ToArray());
                        }
                        // Example: keyword ids 11, 12, 13 come back with monitorIds 501, 0, 503,
                        // so 501 and 503 go to results and 11 and 13 to the success list; only 12
                        // is sent again, and errors are recorded on that second attempt.
                        com.phoenix.v2.Monitor[] notSuccessSubmit = declaredMonitors.Where(y => isFailedId(y.id, successfulKeywordIds)).ToArray();
                        monitors = notSuccessSubmit;
                        pending = pending.Where(y => isFailedId((y as PhoenixMonitor).NativeMonitor.id, successfulKeywordIds)).ToList();
                         declaredMonitors = notSuccessSubmit;
                        // Stops after the last attempt even if some monitors still failed; their
                        // errors were recorded above.
                        if (remainCount > retry)
                        { break; }
                    }
                }
                catch (SoapHeaderException ex)
                {
                    // A SOAP fault marks every object of the slice as failed, with the message for
                    // the code parsed from ex.Code.Name, and the loop then moves on to the next
                    // slice.
                    ExceptionHandler.LogError(ex);
                    totalSb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (var obj in inputObjects.GetRange(start, end - start))
                    {
                        failedDict.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception marks the whole slice with the code -1 and the exception
                    // text.
                    ExceptionHandler.LogError(ex);
                    totalSb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (var obj in inputObjects.GetRange(start, end - start))
                    {
                        failedDict.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
                start = end;
            }

            if (totalSb.Length > 0)
            {
                // Removes the first two characters, the length of the "\r\n" separator that the
                // catch blocks write before each message; the exception also carries results, the
                // IDs created before the failures.
                totalSb.Remove(0, 2);
                throw new SEMObjectOnlineServiceCreateException(failedDict, results, totalSb.ToString());
            }
            return results;
        }

        /// <summary>
        /// 该调用的频率没有固定的限制，批量传入对象数目不超过100个
        /// </summary>
        public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            // Uses the same slicing and error gathering as CreateNewMonitors, but with one request
            // per slice and no resend; errors are indexed into the full input list from offset
            // start.
            List<SEMObjectBase> inputObjects = new List<SEMObjectBase>(objects);

            Dictionary<SEMObjectBase, string> failedDict = new Dictionary<SEMObjectBase, string>(inputObjects.Count);
            StringBuilder totalSb = new StringBuilder(1024);
            List<long> results = new List<long>(inputObjects.Count);

            int start = 0;
            List<PhoenixMonitor> allItems = objects.Cast<PhoenixMonitor>().ToList();
            while (start < allItems.Count)
            {
                int end = Math.Min(start + _batchMaxNumber, allItems.Count);

                long[] newIds = null;
                try
                {
                    com.phoenix.v2.Monitor[] monitors = allItems.GetRange(start, end - start).Select(x => x.NativeMonitor).ToArray();

                    // Always true, because end is greater than start inside the loop, so every
                    // slice holds at least one item.
                    if (monitors.Length > 0)
                    {
                        com.phoenix.v2.addMonitorWordRequest request = new com.phoenix.v2.addMonitorWordRequest
                        {
                            monitors = monitors
                        };
                        com.phoenix.v2.addMonitorWordResponse response = service.DoRequest<com.phoenix.v2.addMonitorWordRequest, com.phoenix.v2.addMonitorWordResponse>("addMonitorWord", request);
                        monitors = (response == null) ? null : response.monitors;
                        // The header is read before the result check, so per-object errors are
                        // recorded even when the response is null.
                        ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedDict, totalSb, inputObjects, start);
                        if (monitors != null)
                        {
                            newIds = monitors.Select(x => x.monitorId).ToArray();
                            if (newIds != null)
                            {
                                ErrorUtil.AnalyzeCreateObjectsResults(newIds, failedDict, totalSb, inputObjects, start);
                                // Only positive monitorIds are returned.
                                results.AddRange(newIds.Where(c => c > 0).ToArray());
                            }
                        }
                    }
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    totalSb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (var obj in inputObjects.GetRange(start, end - start))
                    {
                        failedDict.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    totalSb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (var obj in inputObjects.GetRange(start, end - start))
                    {
                        failedDict.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
                start = end;
            }

            // Throws once after all slices, with the IDs created so far, as in CreateNewMonitors.
            if (totalSb.Length > 0)
            {
                totalSb.Remove(0, 2);
                throw new SEMObjectOnlineServiceCreateException(failedDict, results, totalSb.ToString());
            }
            return results;
        }
        /// <summary>
        /// 获取确切失败的id
        /// </summary>
        bool isFailedId(long id, List<long> successfulIds)
        {
            // A linear search over a list that grows across all slices of the call.
            if (successfulIds.Contains(id))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 调用前注意 originalObjects 必须代表的是已有监控对象
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 此处仅传入ID参数对象
        /// </summary>
        public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
        {
            // Sends only the ID of each monitor, in slices of _batchMaxNumber; it returns nothing
            // and reports failures only by throwing after every slice has been tried.
            int counter = 0;
            List<SEMObjectBase> inputObjects = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedDict = new Dictionary<SEMObjectBase, string>(inputObjects.Count);
            StringBuilder totalSb = new StringBuilder(1024);
            List<PhoenixMonitor> allItems = objects.Cast<PhoenixMonitor>().ToList();
            while (counter < allItems.Count)
            {
                // The batch range is counter to batchEnd, the same slicing as in the create methods.
                int batchEnd = Math.Min(counter + _batchMaxNumber, allItems.Count);
                try
                {
                    com.phoenix.v2.deleteMonitorWordRequest request = new com.phoenix.v2.deleteMonitorWordRequest
                    {
                        monitorIds = allItems.GetRange(counter, batchEnd - counter).Select(x => x.ID).ToArray()
                    };
                    // The response body is ignored; the outcome is read from the header.
                    service.DoRequest<com.phoenix.v2.deleteMonitorWordRequest, com.phoenix.v2.deleteMonitorWordResponse>("deleteMonitorWord", request);
                    //监控对象删除成功与否都会有ResHeader
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedDict, totalSb, inputObjects, counter);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    totalSb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (var obj in inputObjects.GetRange(counter, batchEnd - counter))
                    {
                        failedDict.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    totalSb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (var obj in inputObjects.GetRange(counter, batchEnd - counter))
                    {
                        failedDict.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
                // Moves on to the next slice whether or not this one failed.
                counter = batchEnd;
            }
            // There is no list of partial successes for deletion; only failedDict and the joined
            // messages go into the exception.
            if (totalSb.Length > 0)
            {
                totalSb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedDict, totalSb.ToString());
            }
        }

        /// <summary>
        /// 监控对象无需激活
        /// </summary>
        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects)
        {
            failedObjects = new Dictionary<SEMObjectBase, string>();
            throw new NotSupportedException();
        }

        public Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allItems)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<long> ids)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Uses the FolderService endpoint with the constructor's timeout.
        /// </summary>
        private JSONAPIService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }
            return new JSONAPIService(ServiceType.FolderService, _timeout)
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account)
            };
        }
    }

}
