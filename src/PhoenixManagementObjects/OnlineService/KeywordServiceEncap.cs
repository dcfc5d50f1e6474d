/*
 * Wraps the keyword calls of a JSON API service for one user and account: it reads keywords by ad
 * group or by id, creates, updates, deletes and activates them, and queries their status and
 * quality. The constructor builds one JSONAPIService, and every request goes through it; its
 * ResHeaderValue is read right after each request to collect or raise errors. Create, update and
 * delete split their input into batches of _batchMaxNumber. A failed batch has its objects
 * recorded with a message, the loop goes on to the next batch, and one exception is thrown at the
 * end. Keyword reads send each request twice, with getTemp 0 and 1, and merge both answers through
 * CommonUtil.ConvertKeywords.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class KeywordServiceEncap : IMaterialOnlineService
    {
        /// <summary>
        /// Batch size for the status and quality queries in GetObjectsStatus only. Create, update,
        /// delete and reads use _batchMaxNumber, and activation uses a fixed 100. For example,
        /// 45000 ids are queried as 20000, 20000 and 5000.
        /// </summary>
        private const int _batchKeywordAd = 20000;
        
        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        /// <summary>
        /// The single service shared by all methods. The error checks read its ResHeaderValue, so
        /// each check must come right after the request it belongs to and before the next request
        /// is sent.
        /// </summary>
        private JSONAPIService service;
        /// <summary>
        /// Upper bound on objects per request for create, update, delete and id reads. For 250
        /// objects with a value of 100, the batches cover indexes 0–99, 100–199 and 200–249.
        /// </summary>
        private int _batchMaxNumber;
        public KeywordServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account, int batchMaxNumber)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            _batchMaxNumber = batchMaxNumber;
            // The service is built here, so a null user makes the constructor itself throw
            // ArgumentException from GetService.
            service = GetService();
        }
        public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            // Monitors are not handled by this class; any call throws NotSupportedException.
            throw new NotSupportedException();
        }

        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            // Stays empty here. It is only handed to CheckResHeaderAndThrow as the list of failed
            // objects.
            List<SEMObjectBase> failedObjects = new List<SEMObjectBase>();
            long[] keywordIds = null;

            com.phoenix.v2.KeywordType[] keywords = null;
            com.phoenix.v2.KeywordType[] keywordsTemps = null;

            SEMObjectServerStatus serverStatus = SEMObjectServerStatus.Nothing;
            // The whole ad group is fetched when no change information is given, or when the
            // grandparent (parent.Parent, looked up in CampaignItems) is marked Modified.
            // Otherwise only the changed keywords are read by id. In that case changedItems is
            // non-null and keywordIds is null, so GetObjectsByIds takes its ids from
            // changedItems.KeywordItems.
            if (changedItems == null || (changedItems.CampaignItems.TryGetValue(parent.Parent.ID, out serverStatus) && serverStatus == SEMObjectServerStatus.Modified))
            {
                #region 获取推广组中所有关键词
                // First request, with getTemp 0. Its header is checked before the getTemp 1
                // request is sent, so an error stops the method before the second call.
                com.phoenix.v2.GroupKeyword[] keywordObjs = CommonUtil.DoFunctionCall(() =>
                {
                    com.phoenix.v2.getKeywordByAdgroupIdRequest req = new com.phoenix.v2.getKeywordByAdgroupIdRequest()
                    {
                        adgroupIds = new long[] { parent.ID }
                        ,
                        getTemp = 0
                        ,
                        getTempSpecified = true
                    };
                    com.phoenix.v2.getKeywordByAdgroupIdResponse res = service.DoRequest<com.phoenix.v2.getKeywordByAdgroupIdRequest, com.phoenix.v2.getKeywordByAdgroupIdResponse>("getKeywordByAdgroupId", req);
                    return res != null ? res.groupKeywords : null;
                });
                ErrorUtil.CheckResHeaderAndThrow(failedObjects, service.ResHeaderValue);
                com.phoenix.v2.GroupKeyword[] tempObjs = CommonUtil.DoFunctionCall(() =>
                {
                    com.phoenix.v2.getKeywordByAdgroupIdRequest req = new com.phoenix.v2.getKeywordByAdgroupIdRequest()
                    {
                        adgroupIds = new long[] { parent.ID }
                        ,
                        getTemp = 1
                        ,
                        getTempSpecified = true
                    };
                    com.phoenix.v2.getKeywordByAdgroupIdResponse res = service.DoRequest<com.phoenix.v2.getKeywordByAdgroupIdRequest, com.phoenix.v2.getKeywordByAdgroupIdResponse>("getKeywordByAdgroupId", req);
                    return res != null ? res.groupKeywords : null;
                });
                ErrorUtil.CheckResHeaderAndThrow(failedObjects, service.ResHeaderValue);
                // Only one ad group id is sent, so only the first GroupKeyword entry is read. An
                // empty or null answer leaves the array null, and ConvertKeywords receives null.
                if (keywordObjs != null && keywordObjs.Count() > 0) keywords = keywordObjs[0].keywordTypes;
                if (tempObjs != null && tempObjs.Count() > 0) keywordsTemps = tempObjs[0].keywordTypes;
                IEnumerable<SEMObjectBase> objs = CommonUtil.ConvertKeywords(parent, keywords, keywordsTemps).Cast<SEMObjectBase>();
                // Without change information the converted keywords are returned as they are. When
                // the group was pulled because its campaign changed, every keyword is marked
                // Modified.
                if (changedItems == null || objs == null || objs.Count() == 0)
                {
                    return objs;
                }
                else
                {
                    objs.ToList().ForEach(x =>
                    {
                        x.ServerStatus = SEMObjectServerStatus.Modified;
                    });
                    return objs;
                }
                #endregion
            }
            else
            {
                return GetObjectsByIds(changedItems, parent, keywordIds);
            }
        }
        public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            // Starts as a copy of the input, so its indexes line up with phoenixObjects. This lets
            // startIndex locate a batch's objects when messages are recorded.
            List<SEMObjectBase> failedObjects = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjectMessages = new Dictionary<SEMObjectBase, string>(failedObjects.Count);
            StringBuilder errorMessageTemp = new StringBuilder(1024);
            // Collects the ids of created keywords from every batch. It is returned on success and
            // also handed to the exception, so callers still learn which keywords were created.
            List<long> sucessObjects = new List<long>(failedObjects.Count);
            List<PhoenixOrderItem> phoenixObjects = failedObjects.Cast<PhoenixOrderItem>().ToList();
            int endIndex;
            // endIndex is exclusive and becomes the next startIndex. For 25 objects with a batch
            // size of 10, the ranges are [0,10), [10,20) and [20,25).
            for (int startIndex = 0; startIndex < phoenixObjects.Count; startIndex = endIndex)
            {
                endIndex = Math.Min(startIndex + _batchMaxNumber, phoenixObjects.Count);
                try
                {
                    // A missing or non-positive price clears priceSpecified, so no price is sent
                    // for that keyword. Example: Price 0 or null means priceSpecified is false;
                    // Price 1.5 is sent as is.
                    com.phoenix.v2.KeywordType[] keywords = phoenixObjects
                                    .GetRange(startIndex, endIndex - startIndex)
                                    .Select(x => { com.phoenix.v2.KeywordType key = x.NativeKeyword; if (!x.Price.HasValue || x.Price.Value <= 0) key.priceSpecified = false; return key; }).ToArray();
                    CommonUtil.DoProcedureCall(() =>
                    {
                        com.phoenix.v2.addKeywordRequest createReq = new com.phoenix.v2.addKeywordRequest()
                        {
                            keywordTypes = keywords
                        };
                        var createRes = service.DoRequest<com.phoenix.v2.addKeywordRequest, com.phoenix.v2.addKeywordResponse>("addKeyword", createReq);
                        // The array is replaced by the response's keywords, so the id analysis
                        // below works on what the server returned. A null response leaves keywords
                        // null, and no ids are added for that batch.
                        keywords = createRes != null ? createRes.keywordTypes : null;
                    });
                    // Errors in the response header are mapped onto the batch's objects, using
                    // startIndex as the offset into failedObjects.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjectMessages, errorMessageTemp, failedObjects, startIndex);
                    long[] createdIds = null;
                    if (keywords != null)
                    {
                        createdIds = keywords.Select(x => x.keywordId).ToArray();
                        ErrorUtil.AnalyzeCreateObjectsResults(createdIds, failedObjectMessages, errorMessageTemp, failedObjects, startIndex);
                    }
                    if (createdIds != null)
                        sucessObjects.AddRange(createdIds.Where(c => c > 0));
                }
                catch (System.Web.Services.Protocols.SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessageTemp.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase ad in failedObjects.GetRange(startIndex, endIndex - startIndex))
                    {
                        failedObjectMessages.Add(ad, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure records ex.Message with code -1 for each object in the
                    // batch. The loop then moves on to the next batch.
                    ExceptionHandler.LogError(ex);
                    errorMessageTemp.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase ad in failedObjects.GetRange(startIndex, endIndex - startIndex))
                    {
                        failedObjectMessages.Add(ad, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
            }
            // Any recorded failure turns the call into an exception, even if other batches
            // succeeded. The ids already created travel with the exception.
            if (failedObjectMessages.Count > 0)
            {
                throw new SEMObjectOnlineServiceCreateException(failedObjectMessages, sucessObjects, errorMessageTemp.ToString(), null);
            }
            return sucessObjects;
        }
        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            List<SEMObjectBase> failedObjects = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjectMessages = new Dictionary<SEMObjectBase, string>(failedObjects.Count);
            StringBuilder errorMessageTemp = new StringBuilder(1024);
            List<com.phoenix.v2.KeywordType> keywordsToUpdate = new List<com.phoenix.v2.KeywordType>(failedObjects.Count);
            int endIndex;
            for (int startIndex = 0; startIndex < failedObjects.Count; startIndex = endIndex)
            {
                keywordsToUpdate.Clear();
                endIndex = Math.Min(startIndex + _batchMaxNumber, failedObjects.Count);
                for (int i = startIndex; i < endIndex; i++)
                {
                    // originalObjects is read by the same index as objects, so both lists must be
                    // at least as long as objects.
                    SEMObjectBase originalObj = originalObjects[i];
                    SEMObjectBase updateObj = failedObjects[i];
                    PhoenixOrderItem key = updateObj as PhoenixOrderItem;
                    // A fresh item is built from the id and five fields only: link URLs, match
                    // type, pause and price. Only these values go into the update request, not the
                    // rest of the keyword.
                    PhoenixOrderItem keywordUpdate = new PhoenixOrderItem(key.ID);
                    keywordUpdate.LinkUrl = key.LinkUrl;
                    keywordUpdate.MobileLinkUrl = key.MobileLinkUrl;
                    keywordUpdate.MatchType = key.MatchType;
                    keywordUpdate.Pause = key.Pause;
                    keywordUpdate.Price = key.Price;
                    keywordsToUpdate.Add(keywordUpdate.NativeKeyword);
                }
                try
                {
                    com.phoenix.v2.KeywordType[] keywordTemp = keywordsToUpdate.ToArray();
                    CommonUtil.DoProcedureCall(() =>
                    {
                        com.phoenix.v2.updateKeywordRequest req = new com.phoenix.v2.updateKeywordRequest()
                        {
                            keywordTypes = keywordTemp
                        };
                        var res = service.DoRequest<com.phoenix.v2.updateKeywordRequest, com.phoenix.v2.updateKeywordResponse>("updateKeyword", req);
                        keywordTemp = res != null ? res.keywordTypes : null;
                    });
                    // The update response is not checked against the input. Failures come only
                    // from the header, through CollectErrorMessage, or from the catch blocks.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjectMessages, errorMessageTemp, failedObjects, startIndex);
                }
                catch (System.Web.Services.Protocols.SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessageTemp.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase ad in failedObjects.GetRange(startIndex, endIndex - startIndex))
                    {
                        failedObjectMessages.Add(ad, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessageTemp.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase ad in failedObjects.GetRange(startIndex, endIndex - startIndex))
                    {
                        failedObjectMessages.Add(ad, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
            }
            // This checks the message text, not the failed-object count. The catch blocks start
            // each entry with "\r\n", and the first two characters are removed so the text doesn't
            // open with a line break.
            if (errorMessageTemp.Length > 0)
            {
                errorMessageTemp.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjectMessages, errorMessageTemp.ToString(), null);
            }
        }
        public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
        {
            int startIdx = 0;
            List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objList.Count);
            StringBuilder errorMessageTemp = new StringBuilder(1024);
            while (startIdx < objList.Count)
            {
                Action act = null;
                // end is exclusive; startIdx moves to it after the try block, so a failed batch
                // doesn't stop the loop.
                int end = Math.Min(startIdx + _batchMaxNumber, objList.Count);
                try
                {
                    if (act == null)
                        act = () =>
                        {
                            com.phoenix.v2.deleteKeywordRequest req = new com.phoenix.v2.deleteKeywordRequest()
                            {
                                keywordIds = objList.GetRange(startIdx, end - startIdx).Select(x => x.ID).ToArray()
                            };
                            var res = service.DoRequest<com.phoenix.v2.deleteKeywordRequest, com.phoenix.v2.deleteKeywordResponse>("deleteKeyword", req);
                        };
                    CommonUtil.DoProcedureCall(act);
                    // Errors are recorded against objList with startIdx as the offset. The
                    // failedObjects dictionary here holds the messages, unlike the list of the
                    // same name in the other methods.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessageTemp, objList, startIdx);
                }
                catch (System.Web.Services.Protocols.SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessageTemp.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase ad in objList.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(ad, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessageTemp.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase ad in objList.GetRange(startIdx, end - startIdx))
                    {
                        failedObjects.Add(ad, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
                startIdx = end;
            }
            if (errorMessageTemp.Length > 0)
            {
                errorMessageTemp.Remove(0, 2);
                // Every object that failed, with its message, travels with one exception after all
                // batches have been tried.
                throw new SEMObjectOnlineServiceException(failedObjects, errorMessageTemp.ToString(), null);
            }
        }
        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects)
        {
            // Filled through CollectErrorMessage with the objects of any batch whose header
            // reports an error. Callers read it through the out parameter.
            failedObjects = new Dictionary<SEMObjectBase, string>();
            List<long> keywordIds = new List<long>();
            List<SEMObjectBase> objList = new List<SEMObjectBase>();
            StringBuilder errorMessageTemp = new StringBuilder();
            List<SEMObjectBase> results = new List<SEMObjectBase>(objList.Count);
            int startIndex = 0;
            foreach (SEMObjectBase obj in semObjects)
            {
                PhoenixOrderItem keyword = obj as PhoenixOrderItem;
                // Only keywords not yet active are sent; active ones are skipped and never appear
                // in the result. keywordIds and objList are filled together, so an index in one
                // points to the same keyword in the other.
                if (!keyword.IsActive)
                {
                    keywordIds.Add(obj.ID);
                    objList.Add(obj);
                }
            }
            #region 批量开通关键词
            List<com.phoenix.v2.KeywordType> objs = new List<com.phoenix.v2.KeywordType>();
            com.phoenix.v2.KeywordType[] result;
            while (startIndex < objList.Count)
            {
                // Activation uses a fixed batch of 100 ids, regardless of _batchMaxNumber. For
                // example, 230 inactive keywords are sent as 100, 100 and 30.
                int endIndex = Math.Min(startIndex + 100, objList.Count);

                // There is no try/catch here, so an exception from the call leaves the method.
                // Header errors are only collected into failedObjects.
                result = CommonUtil.DoFunctionCall(() =>
                {
                    com.phoenix.v2.activateKeywordRequest req = new com.phoenix.v2.activateKeywordRequest()
                    {
                        keywordIds = objList.GetRange(startIndex, endIndex - startIndex).Select(x => x.ID).ToArray()
                    };
                    var res = service.DoRequest<com.phoenix.v2.activateKeywordRequest, com.phoenix.v2.activateKeywordResponse>("activateKeyword", req);
                    return res != null ? res.keywordTypes : null;
                });
                if (result != null)
                {
                    objs.AddRange(result);
                }
                ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessageTemp, objList, startIndex);
                startIndex = endIndex;
            }
            #endregion
            if (objs != null)
            {
                foreach (com.phoenix.v2.KeywordType kt in objs)
                {
                    // Each returned keyword is matched back to its input by id. Its API status
                    // value is converted to the internal code and written onto the input's native
                    // object. A refused keyword comes back with an id not sent (0) and is left out.
                    if (!keywordIds.Contains(kt.keywordId)) continue;
                    // IndexOf returns the first match, so if the same id was passed twice, only
                    // the first input object receives the status.
                    SEMObjectBase inputKeyword = objList[keywordIds.IndexOf(kt.keywordId)];
                    ((com.phoenix.v2.KeywordType)inputKeyword.NativeObject).status = int.Parse(GarveRel.PhoenixManagementObjects.MaterialStatus.MaterialStatusEngine.ConvertKeywordStatusApiValue2Code(kt.status.ToString()));
                    results.Add(inputKeyword);
                }
            }
            return results;
        }

        public Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allKeywords)
        {
            Dictionary<long, string> objectIdStatus = new Dictionary<long, string>();
            // Keywords whose local status is New (not created, so not reviewed) are left out of both the status and
            // quality queries, so they never appear in the returned map.
            List<SEMObjectBase> objsExceptUnReviewded = allKeywords.Where(item => !(item.LocalStatus == SEMObjectStatus.New)).ToList();
            // When every keyword is New, no request is made and an empty map is returned.
            if (objsExceptUnReviewded != null && objsExceptUnReviewded.Count() != 0)
            {
                #region 批量查询关键词状态
                // i is advanced by the inner loop and not by the outer header. Each pass copies
                // ids from i up to rangeBoundary, so the next batch starts where the copy stopped.
                // idx restarts at 0 for each batch to fill keywordIds from its start.
                for (int i = 0; i < objsExceptUnReviewded.Count();)
                {
                    int rangeBoundary = Math.Min(i + _batchKeywordAd, objsExceptUnReviewded.Count());
                    long[] keywordIds = new long[rangeBoundary - i];
                    for (int idx = 0; i < rangeBoundary; i++)
                    {
                        keywordIds[idx++] = objsExceptUnReviewded[i].ID;
                    }
                    com.phoenix.v2.StatusType[] ipStatus = CommonUtil.DoFunctionCall(() =>
                    {
                        com.phoenix.v2.getKeywordStatusRequest req = new com.phoenix.v2.getKeywordStatusRequest()
                        {
                            ids = keywordIds
                            ,
                            type = 11
                        };
                        com.phoenix.v2.getKeywordStatusResponse res = service.DoRequest<com.phoenix.v2.getKeywordStatusRequest, com.phoenix.v2.getKeywordStatusResponse>("getKeywordStatus", req);
                        return res != null ? res.keywordStatus : null;
                    });
                    // A status error in the header is checked before the quality request is sent
                    // for the same ids.
                    ErrorUtil.CheckResponseHeader(service.ResHeaderValue);
                    if (ipStatus != null)
                    {
                        foreach (com.phoenix.v2.StatusType oneIP in ipStatus)
                        {
                                // The first status seen for an id is kept, and later duplicates
                                // are ignored. The map's value starts as the status number in text
                                // form.
                                if (!objectIdStatus.ContainsKey(oneIP.id))
                                    objectIdStatus.Add(oneIP.id, oneIP.status.ToString());
                        }
                    }


                    com.phoenix.v2.QualityType[] qualityStatus = CommonUtil.DoFunctionCall(() =>
                    {
                        com.phoenix.v2.getKeywordQualityRequest req = new com.phoenix.v2.getKeywordQualityRequest()
                        {
                            ids = keywordIds
                            ,
                            type = 11
                        };
                        com.phoenix.v2.getKeywordQualityResponse res = service.DoRequest<com.phoenix.v2.getKeywordQualityRequest, com.phoenix.v2.getKeywordQualityResponse>("getKeywordQuality", req);
                        return res != null ? res.qualities : null;
                    });
                    ErrorUtil.CheckResponseHeader(service.ResHeaderValue);
                    if (qualityStatus != null)
                    {
                        foreach (com.phoenix.v2.QualityType oneQuality in qualityStatus)
                        {
                            // Quality is only added to ids that already got a status, so an id
                            // missing from the status answer stays absent. Example: status 3 with
                            // quality 2 gives "3|2"; with a non-zero mobileQuality of 4 it gives
                            // "3|2|4".
                            if (objectIdStatus.ContainsKey(oneQuality.id))
                            {
                                if (oneQuality.mobileQuality != 0)
                                {
                                    objectIdStatus[oneQuality.id] = objectIdStatus[oneQuality.id] + "|" + oneQuality.quality.ToString() + "|" + oneQuality.mobileQuality.ToString(); 
                                }
                                else
                                {
                                    objectIdStatus[oneQuality.id] = objectIdStatus[oneQuality.id] + "|" + oneQuality.quality.ToString(); 
                                }
                            }
                                
                        }
                    }
                    #endregion
                }
            }
            return objectIdStatus;
        }

        public IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<long> ids)
        {
            List<long> idsList = new List<long>();
            bool descendantOnlyFailed = false;
            List<SEMObjectBase> descendantFailedObjects = new List<SEMObjectBase>();

            // When change information is given and ids is null, the keywords that it marks new or
            // updated are requested; only those of parent are kept below.
            if (changedItems == null)
            {
                // Without change information the caller's ids are required. The List constructor
                // throws ArgumentNullException on null.
                idsList = new List<long>(ids);
            }
            else
            {
                idsList = new List<long>(ids ?? changedItems.KeywordItems.Where(x => x.Value == SEMObjectServerStatus.New || x.Value == SEMObjectServerStatus.Modified).Select(x => x.Key));
            }

            if (!descendantOnlyFailed)
            {
                // An empty id list returns an empty array before any request is made.
                if (idsList == null || idsList.Count() == 0)
                {
                    return new SEMObjectBase[0];
                }
            }

            List<SEMObjectBase> failedObjects = new List<SEMObjectBase>(idsList.Count);
            StringBuilder errorMessageTemp = new StringBuilder(1024);
            List<SEMObjectBase> results = new List<SEMObjectBase>(idsList.Count);
            for (int startIdx = 0; startIdx < idsList.Count; )
            {
                // endIdx is inclusive here, so the ranges below take endIdx - startIdx + 1 ids and
                // the next batch starts at endIdx + 1. For 250 ids with a batch size of 100,
                // endIdx is 99, 199 and 249.
                int endIdx = Math.Min(startIdx + _batchMaxNumber, idsList.Count) - 1;
                #region 获取关键词
                var keywords = CommonUtil.DoFunctionCall(() =>
                {
                    com.phoenix.v2.getKeywordByKeywordIdRequest req = new com.phoenix.v2.getKeywordByKeywordIdRequest()
                    {
                        keywordIds = idsList.GetRange(startIdx, endIdx - startIdx + 1).ToArray()
                        ,
                        getTemp = 0
                        ,
                        getTempSpecified = true
                    };
                    com.phoenix.v2.getKeywordByKeywordIdResponse res = service.DoRequest<com.phoenix.v2.getKeywordByKeywordIdRequest, com.phoenix.v2.getKeywordByKeywordIdResponse>("getKeywordByKeywordId", req);
                    return res != null ? res.keywordTypes : null;
                });
                if (ErrorUtil.HasResponseError(service.ResHeaderValue))
                {
                    // On a header error, the failing ids are turned into objects through the
                    // parent's Keywords list. parent must therefore be a PhoenixAdGroup, or the
                    // cast throws InvalidCastException.
                    ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixKeyword, startIdx, idsList, failedObjects, service.ResHeaderValue,
                        ((PhoenixAdGroup)parent).Keywords.Cast<SEMObjectBase>().ToList());
                }
                ErrorUtil.CheckResHeaderAndThrow(failedObjects, service.ResHeaderValue);
                var keywordsTemps = CommonUtil.DoFunctionCall(() =>
                {
                    com.phoenix.v2.getKeywordByKeywordIdRequest req = new com.phoenix.v2.getKeywordByKeywordIdRequest()
                    {
                        keywordIds = idsList.GetRange(startIdx, endIdx - startIdx + 1).ToArray()
                        ,
                        getTemp = 1
                        ,
                        getTempSpecified = true
                    };
                    com.phoenix.v2.getKeywordByKeywordIdResponse res = service.DoRequest<com.phoenix.v2.getKeywordByKeywordIdRequest, com.phoenix.v2.getKeywordByKeywordIdResponse>("getKeywordByKeywordId", req);
                    return res != null ? res.keywordTypes : null;
                });
                if (ErrorUtil.HasResponseError(service.ResHeaderValue))
                {
                    // The list is cleared first, so only the failures of the getTemp 1 request are
                    // passed on.
                    failedObjects.Clear();
                    ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixKeyword, startIdx, idsList, failedObjects, service.ResHeaderValue,
                        ((PhoenixAdGroup)parent).Keywords.Cast<SEMObjectBase>().ToList());
                }
                ErrorUtil.CheckResHeaderAndThrow(failedObjects, service.ResHeaderValue);
                #endregion
                // Only live keywords of this ad group are kept, since ids taken from changedItems
                // can belong to other groups. The getTemp 1 keywords are passed without that
                // filter, and ConvertKeywords merges them with the filtered set.
                results.AddRange(CommonUtil.ConvertKeywords(parent, keywords == null ? null : keywords.Where(x => x.adgroupId == parent.ID).ToArray(), keywordsTemps).Cast<SEMObjectBase>());
                startIdx = endIdx + 1;
            }
            // With change information, each returned keyword takes its ServerStatus from
            // KeywordItems, for example New or Modified. Keywords not in that map keep whatever
            // status ConvertKeywords gave them.
            if (changedItems != null)
            {
                SEMObjectServerStatus serverStatus = SEMObjectServerStatus.Nothing;
                foreach (SEMObjectBase k in results)
                {
                    if (changedItems.KeywordItems.TryGetValue(k.ID, out serverStatus))
                    {
                        k.ServerStatus = serverStatus;
                    }
                }
                if (descendantOnlyFailed)
                {
                    foreach (SEMObjectBase k in descendantFailedObjects)
                    {
                        k.ServerStatus = SEMObjectServerStatus.Deleted;
                        results.Add(k);
                    }
                }
            }
            return results.Cast<SEMObjectBase>();
        }
        private JSONAPIService GetService()
        {
            // A null user gives an ArgumentException with no message. The account is only used to
            // build the auth header, which is attached to every request of this service.
            if (_user == null) { throw new ArgumentException(); }
            return new JSONAPIService(ServiceType.KeywordService, _timeout)
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account)
            };
        }
    }
}
