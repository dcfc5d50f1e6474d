/*
 * Wraps a JSON folder web service behind IMaterialOnlineService, so folders can be listed,
 * created, updated and deleted. The constructor builds one service client with an auth header from
 * the user and account, and every method reuses that client. After each request, the methods read
 * its ResHeaderValue to find the errors the server reported. Create, update and delete walk their
 * input in slices of at most the batch size and record each failed object with its message. At the
 * end they throw one aggregate exception if any message was gathered.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Text;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class FolderServiceEncap : IMaterialOnlineService
    {
        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        private JSONAPIService service;
        /// <summary>
        /// Largest number of folders sent in one request. It must be at least 1, since a step of
        /// zero leaves endIndex equal to startIndex and the batch loops never advance.
        /// </summary>
        private int _batchMaxNumber;
        public FolderServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account, int batchMaxNumber)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            _batchMaxNumber = batchMaxNumber;

            // The client is created once here and shared by every later call, so GetService's user
            // check runs at construction time.
            service = GetService();
        }

        #region 接口成员定义
        /// <summary>
        /// This and the other interface members that throw NotSupportedException are operations the
        /// folder service does not offer through this wrapper.
        /// </summary>
        public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            Folder[] retArray = CommonUtil.DoFunctionCall<Folder[]>(
                () =>
                {
                    getFolderRequest request = new getFolderRequest();
                    // The request carries an empty but non-null id array. The parent is never
                    // sent; it is used only for error reporting and for converting the results.
                    request.folderIds = new Int64[] { };
                    getFolderResponse response = service.DoRequest<getFolderRequest, getFolderResponse>("getFolder", request);
                    if (response != null) return response.folders;
                    else return null;
                }
                );
            // This runs after the call returns, so it inspects the header of the getFolder request
            // just made. Any error it finds is tied to the parent object.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { parent }, service.ResHeaderValue);
            return CommonUtil.ConvertFolder(parent, retArray).Cast<SEMObjectBase>();
        }

        public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            List<SEMObjectBase> objectCategories = new List<SEMObjectBase>(objects);
            // Maps each failed input object to its error text. Both the helper calls and the catch
            // blocks add to it, and the aggregate exception carries it.
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objectCategories.Count);
            StringBuilder errorMessageBuilder = new StringBuilder(1024);
            List<long> successIds = new List<long>(objectCategories.Count);

            // Batches are tracked as half-open ranges [startIndex, endIndex) over the input list.
            int startIndex = 0;
            {
                List<PhoenixFolder> targets = objects.Cast<PhoenixFolder>().ToList();
                while (startIndex < targets.Count)
                {
                    // For example, 250 folders with a batch size of 100 give the ranges [0,100),
                    // [100,200) and [200,250).
                    int endIndex = Math.Min(startIndex + _batchMaxNumber, targets.Count);

                    Int64[] ids = null;
                    try
                    {
                        // Each wrapper contributes its underlying Folder, and the array keeps
                        // input order.
                        Folder[] targetObjects = targets.GetRange(startIndex, endIndex - startIndex).Select(x => x.NativeFolder).ToArray();
                        if (targetObjects.Length > 0)
                        {
                            CommonUtil.DoProcedureCall(
                                () =>
                                {
                                    addFolderRequest request = new addFolderRequest();
                                    request.folders = targetObjects;
                                    addFolderResponse response = service.DoRequest<addFolderRequest, addFolderResponse>("addFolder", request);
                                    // The captured variable is overwritten with the folders the
                                    // server returned, or null when there is no response. In the
                                    // null case no ids are read for this batch.
                                    targetObjects = response == null ? null : response.folders;
                                }
                                );
                            // Header errors for this batch are merged into the shared failure map
                            // and message buffer. The full list and the batch offset are passed
                            // along.
                            ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessageBuilder, objectCategories, startIndex);

                            if (targetObjects != null)
                            {
                                ids = targetObjects.Select(x => x.folderId).ToArray();
                                if (ids != null)
                                {
                                    ErrorUtil.AnalyzeCreateObjectsResults(ids, failedObjects, errorMessageBuilder, objectCategories, startIndex);
                                    // Only ids greater than zero count as created. For example,
                                    // returned ids {12, 0, 15} add 12 and 15 to successIds, while
                                    // the analysis call above sees all three.
                                    successIds.AddRange(ids.Where(c => { return c > 0; }));
                                }
                            }
                        }
                    }
                    catch (SoapHeaderException e)
                    {
                        ExceptionHandler.LogError(e);
                        // The SOAP fault code name is parsed as a numeric error code and
                        // translated. Every object in the batch then gets that same message, and
                        // the loop moves on to the next batch instead of stopping.
                        errorMessageBuilder.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));
                        foreach (var item in objectCategories.GetRange(startIndex, endIndex - startIndex))
                        {
                            failedObjects.Add(item, ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.LogError(e);
                        // Any other failure uses code -1 with the exception's own message. The
                        // whole batch is marked failed in the same way.
                        errorMessageBuilder.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                        foreach (var item in objectCategories.GetRange(startIndex, endIndex - startIndex))
                        {
                            failedObjects.Add(item, ErrorUtil.GetErrorMessage(-1, e.Message));
                        }
                    }

                    // This advances past the batch whether it succeeded or failed, so one bad
                    // batch does not block the rest.
                    startIndex = endIndex;
                }
            }
            
            // A non-empty buffer means at least one batch or object failed somewhere in the loop.
            if (errorMessageBuilder.Length > 0)
            {
                // Drops the first two characters, which for messages appended in this class are
                // the leading \r\n separator.
                errorMessageBuilder.Remove(0, 2);
                // The create exception also carries successIds, so callers learn which folders
                // were created before the failure was reported.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, successIds, errorMessageBuilder.ToString(), null);
            }
            return successIds;
        }

        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            List<SEMObjectBase> objectCategories = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objectCategories.Count);
            StringBuilder errorMessageBuilder = new StringBuilder(1024);

            // Each input must be a PhoenixFolder, or the Cast throws when ToList enumerates it.
            List<PhoenixFolder> targets = objects.Cast<PhoenixFolder>().ToList();
            {
                int startIndex = 0;
                while (startIndex < targets.Count)
                {
                    int endIndex = Math.Min(startIndex + _batchMaxNumber, targets.Count);
                    try
                    {
                        // The batch is never empty here, since the loop only runs while startIndex
                        // is below the count and endIndex is larger by at least one.
                        Folder[] targetObjects = targets.GetRange(startIndex, endIndex - startIndex).Select(x => x.NativeFolder).ToArray();
                        CommonUtil.DoProcedureCall(
                            () =>
                            {
                                updateFolderRequest request = new updateFolderRequest();
                                request.folders = targetObjects;
                                updateFolderResponse response = service.DoRequest<updateFolderRequest, updateFolderResponse>("updateFolder", request);
                                // The returned folders replace the captured array but are not read
                                // afterwards. Success is judged only through the response header
                                // below.
                                targetObjects = response == null ? null : response.folders;
                            }
                            );
                        ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessageBuilder, objectCategories, startIndex);
                    }
                    catch (SoapHeaderException e)
                    {
                        ExceptionHandler.LogError(e);
                        errorMessageBuilder.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));

                        foreach (var item in objectCategories.GetRange(startIndex, endIndex - startIndex))
                        {
                            failedObjects.Add(item, ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.LogError(e);
                        errorMessageBuilder.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                        foreach (var item in objectCategories.GetRange(startIndex, endIndex - startIndex))
                        {
                            failedObjects.Add(item, ErrorUtil.GetErrorMessage(-1, e.Message));
                        }
                    }

                    startIndex = endIndex;
                }
            }

            // Unlike creation, a failed update reports no per-object successes. The exception
            // holds only the failure map and the joined messages.
            if (errorMessageBuilder.Length > 0)
            {
                errorMessageBuilder.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjects, errorMessageBuilder.ToString(), null);
            }
        }

        /// <summary>
        /// Deletion sends only the folder IDs of each batch, not the folder objects.
        /// </summary>
        public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
        {
            int startIndex = 0;
            List<SEMObjectBase> objectCategories = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objectCategories.Count);
            StringBuilder errorMessageBuilder = new StringBuilder(1024);
            List<PhoenixFolder> targets = objects.Cast<PhoenixFolder>().ToList();
            {
                while (startIndex < targets.Count)
                {
                    int endIndex = Math.Min(startIndex + _batchMaxNumber, targets.Count);
                    try
                    {
                        deleteFolderRequest request = new deleteFolderRequest
                        {
                            folderIds = targets.GetRange(startIndex, endIndex - startIndex).Select(x => x.ID).ToArray()
                        };
                        // The response body is discarded, and the outcome is taken solely from
                        // ResHeaderValue on the next line.
                        service.DoRequest<deleteFolderRequest, deleteFolderResponse>("deleteFolder", request);
                        ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessageBuilder, objectCategories, startIndex);
                    }
                    catch (SoapHeaderException e)
                    {
                        ExceptionHandler.LogError(e);
                        errorMessageBuilder.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));
                        foreach (var item in objectCategories.GetRange(startIndex, endIndex - startIndex))
                        {
                            failedObjects.Add(item, ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.LogError(e);
                        errorMessageBuilder.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                        foreach (var item in objectCategories.GetRange(startIndex, endIndex - startIndex))
                        {
                            failedObjects.Add(item, ErrorUtil.GetErrorMessage(-1, e.Message));
                        }
                    }

                    startIndex = endIndex;
                }
            }
            // The same aggregation as the other batch methods: the first separator is removed and
            // one exception covers every failed batch.
            if (errorMessageBuilder.Length > 0)
            {
                errorMessageBuilder.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjects, errorMessageBuilder.ToString(), null);
            }
        }

        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects)
        {
            // The out parameter gets an empty dictionary before the method throws.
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

        #region 帮助类
        private JSONAPIService GetService()
        {
            // Without a user no auth header can be built, so construction fails here with
            // ArgumentException.
            if (_user == null)
                throw new ArgumentException();
            // The auth header is computed once, when the client is built, from the user and
            // account held at construction.
            return new JSONAPIService(ServiceType.FolderService, _timeout)
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account)
            };
        }
        #endregion
    }
}
