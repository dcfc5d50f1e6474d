/*
 * Wraps a v3 BulkJobService SOAP proxy and implements IDownloadService on it. The constructor
 * creates the proxy once, with an auth header from the user and account and the given timeout. The
 * change queries send a start time and optional campaign or adgroup ids. They hand id arrays back
 * through ref parameters and return the server's end time, or null when it is not marked
 * specified. Downloads follow a sequence: a Send method returns a file id, IsGenerated checks that
 * id's state, and a path method turns it into md5/path pairs per object type. Every call then
 * reads the shared proxy's ResHeaderValue, so the header checked is whatever the most recent call
 * on that proxy left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using com.phoenix.v3;
using System.Collections;
using System.Threading;
using System.Web.Services.Protocols;
using System.ServiceModel;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class BulkJobServiceEncap : IDownloadService
    {
        int _timeout;
        PhoenixUser _user;
        PhoenixAccount _account;
        com.phoenix.v3.BulkJobService service;

        public BulkJobServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            // The proxy is built after the fields it reads are set; a null user makes GetService
            // throw ArgumentException, so no instance exists without a user.
            service = GetService();
        }

        private BulkJobService GetService()
        {
            if (_user == null)
                throw new ArgumentException();
            return new BulkJobService { AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account), Timeout = _timeout };
        }

        #region Interface Memebers
        /// <summary>
        /// Sends one getChangedItemId request. When any campaigns are given it sends campaign ids
        /// with the value 3. Otherwise it sends adgroup ids with 5, or no ids with 5. Campaigns win
        /// when both are non-empty. Count() enumerates a sequence for the test and Select
        /// enumerates it again.
        /// </summary>
        public DateTime? GetChangedKeywordAndCreativeIDs(IEnumerable<ChangedCampaignIdType> campaigns, IEnumerable<ChangedAdgroupIdType> adgroups, DateTime startTime, ref ChangedItemType[] changedKeywordIds, ref ChangedItemType[] changedCreativeIds)
        {
            DateTime endTime = new DateTime();
            bool endTimeSpecified = false;
            // Locals stand in for the ref parameters because C# forbids capturing ref parameters
            // in a lambda; the lambda writes these captured locals, which hold the outputs once
            // the call returns.
            ChangedItemType[] changedKeywordIdsTmp = null;
            ChangedItemType[] changedCreativeIdsTmp = null;

            CommonUtil.DoProcedureCall(() =>
            {
                if (campaigns != null && campaigns.Count() > 0)
                {
                    service.getChangedItemId(startTime, true, 3, true,
                        campaigns.Select(x => x.campaignId).ToArray(), out endTime, out endTimeSpecified,
                        out changedKeywordIdsTmp, out changedCreativeIdsTmp);
                }
                else if (adgroups != null && adgroups.Count() > 0)
                {
                    service.getChangedItemId(startTime, true, 5, true,
                        adgroups.Select(x => x.adgroupId).ToArray(), out endTime, out endTimeSpecified,
                        out changedKeywordIdsTmp, out changedCreativeIdsTmp);
                }
                else
                {
                    service.getChangedItemId(startTime, true, 5, true,
                        null, out endTime, out endTimeSpecified,
                        out changedKeywordIdsTmp, out changedCreativeIdsTmp);
                }
            });
            // Outputs are copied before the header check, so the caller's arrays already hold the
            // returned ids even when CheckResHeaderAndThrow throws.
            changedKeywordIds = changedKeywordIdsTmp;
            changedCreativeIds = changedCreativeIdsTmp;
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            // An end time the server did not mark as specified stays the default DateTime and is
            // reported as null.
            if (endTimeSpecified)
                return endTime;
            return null;
        }

        public DateTime? GetChangedItemIDs(IEnumerable<ChangedCampaignIdType> campaigns, DateTime startTime, ref ChangedItemType[] changedKeywordIds, ref ChangedItemType[] changedCreativeIds)
        {
            DateTime endTime = new DateTime();
            bool endTimeSpecified = false;
            ChangedItemType[] changedKeywordIdsTmp = null;
            ChangedItemType[] changedCreativeIdsTmp = null;
            // A null or empty campaign sequence leaves ids null; a non-null empty sequence still
            // sends the request, just without ids.
            long[] ids = null;
            if (campaigns != null && campaigns.Count() > 0)
            {
                ids = campaigns.Select(x => x.campaignId).ToArray();
            }
            CommonUtil.DoProcedureCall(() =>
            {
                // When campaigns is null no request is sent, so both outputs become null and,
                // unless the header check throws, the method returns null.
                if (campaigns != null)
                {
                    service.getChangedItemId(startTime, true, 3, true, ids,
                        out endTime, out endTimeSpecified, out changedKeywordIdsTmp, out changedCreativeIdsTmp);
                }
            });
            changedKeywordIds = changedKeywordIdsTmp;
            changedCreativeIds = changedCreativeIdsTmp;
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            if (endTimeSpecified)
                return endTime;
            return null;
        }

        public DateTime? GetChangedCampaignIDs(DateTime startTime, ref ChangedCampaignIdType[] changedIds, bool campaignLevel)
        {
            DateTime endTime = new DateTime();
            bool endTimeSpecified = false;
            ChangedCampaignIdType[] changedIdtemps = null;
            CommonUtil.DoProcedureCall(() =>
            {
                if (campaignLevel)
                {
                    // Compared with the other branch, campaignLevel keeps two flags false and
                    // sends the integer 0 instead of 1; everything else is identical.
                    changedIdtemps = service.getChangedCampaignId(startTime, true, true, true, false, true, false, true, 0,
                        true, out endTime, out endTimeSpecified);
                }
                else
                {
                    changedIdtemps = service.getChangedCampaignId(startTime, true, true, true, true, true, true, true, 1,
                        true, out endTime, out endTimeSpecified);
                }
            });
            changedIds = changedIdtemps;
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            if (endTimeSpecified)
                return endTime;
            return null;
        }

        public DateTime? GetChangedAdgroupIDs(DateTime startTime, IEnumerable<ChangedCampaignIdType> campaignIds, ref ChangedAdgroupIdType[] changedIds, bool adgroupLevel)
        {
            DateTime endTime = new DateTime();
            bool endTimeSpecified = false;
            ChangedAdgroupIdType[] changedIdTemps = null;
            // ids stays null for a null or empty campaign sequence, and the request is then sent
            // without campaign ids.
            long[] ids = null;
            if (campaignIds != null && campaignIds.Count() > 0)
            {
                ids = campaignIds.Select(x => x.campaignId).ToArray();
            }
            CommonUtil.DoProcedureCall(() =>
            {
                // adgroupLevel keeps one flag false and sends 0 instead of 1, the same kind of
                // switch GetChangedCampaignIDs makes.
                if (adgroupLevel)
                {
                    service.getChangedAdgroupId(startTime, ids, true, true, false, true, 0, true, out endTime,
                        out endTimeSpecified,
                        out changedIdTemps);
                }
                else
                {
                    service.getChangedAdgroupId(startTime, ids, true, true, true, true, 1, true, out endTime,
                        out endTimeSpecified,
                        out changedIdTemps);
                }
            });
            changedIds = changedIdTemps;
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            if (endTimeSpecified)
                return endTime;
            return null;
        }

        public DateTime? GetChangedNewCreativeIDs(DateTime startTime, IEnumerable<ChangedCampaignIdType> campaignIds, ref ChangedNewCreativeType[] changedIds, int newCreativeType)
        {
            DateTime endTime = new DateTime();
            bool endTimeSpecified = false;
            ChangedNewCreativeType[] changedIdTemps = null;
            long[] ids = null;
            if (campaignIds != null && campaignIds.Count() > 0)
            {
                ids = campaignIds.Select(x => x.campaignId).ToArray();
            }
            CommonUtil.DoProcedureCall(() =>
            {
                // The request is always sent, with null ids when no campaigns are given;
                // newCreativeType is forwarded unchanged.
                service.getChangedNewCreativeId(startTime, 3, true, ids, newCreativeType, true, out endTime, out endTimeSpecified, out changedIdTemps);
            });
            changedIds = changedIdTemps;
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            if (endTimeSpecified)
                return endTime;
            return null;
        }

        public string SendAllObjectsRequest(long[] campaignIds)
        {
            // Defaults: include quality and temp data, format 0.
            return SendAllObjectsRequest(campaignIds, true, true, 0);
        }

        public string SendAllObjectsRequest(long[] campaignIds, bool includeQuality, bool includeTemp, int format)
        {
            string fildId = CommonUtil.DoFunctionCall<string>(() =>
            {
                // Only the first four arguments come from callers and the rest are fixed; the
                // returned id names the file job that IsGenerated and GetAllObjectsPath take.
                return service.getAllObjects(campaignIds, includeQuality, true, includeTemp, true, format, true, null, 1, true, 1, true);
            });
            // The detail variant also receives the requested campaignIds along with the account
            // and header.
            ErrorUtil.CheckResHeaderAndThrowDetail(_account, campaignIds, service.ResHeaderValue);
            return fildId;
        }

        public Dictionary<SEMObjectDetailType, KeyValuePair<String, String>> GetAllObjectsPath(string fileId)
        {
            string newCreativeFileMd5 = null;
            string newCreativeFilePath = null;
            FilePathType filePathType = null;
            filePathType = CommonUtil.DoFunctionCall<FilePathType>(() =>
            {
                return service.getFilePath(fileId);
            });
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            // Only the first sublink md5 and path are used, and only when both are non-empty;
            // otherwise the PhoenixSublinkAd entry holds a pair of nulls.
            if (filePathType.newCreativeFileMd5s != null && filePathType.newCreativeFileMd5s.Length > 0 && !string.IsNullOrEmpty(filePathType.newCreativeFileMd5s[0])
                && filePathType.newCreativeFilePaths != null && filePathType.newCreativeFilePaths.Length > 0 && !string.IsNullOrEmpty(filePathType.newCreativeFilePaths[0]))
            {
                newCreativeFileMd5 = filePathType.newCreativeFileMd5s[0];
                newCreativeFilePath = filePathType.newCreativeFilePaths[0];
            }
            // Keys are object types and each value pairs an md5 with a file path, md5 first; this
            // full download yields six entries, including the account file.
            Dictionary<SEMObjectDetailType, KeyValuePair<String, String>> paths = new Dictionary<SEMObjectDetailType,KeyValuePair<String,String>>();
            paths.Add(SEMObjectDetailType.PhoenixAccount, new KeyValuePair<String, String>(filePathType.accountFileMd5, filePathType.accountFilePath));
            paths.Add(SEMObjectDetailType.PhoenixCampaign, new KeyValuePair<string, string>(filePathType.campaignFileMd5, filePathType.campaignFilePath));
            paths.Add(SEMObjectDetailType.PhoenixAdGroup, new KeyValuePair<string, string>(filePathType.adgroupFileMd5, filePathType.adgroupFilePath));
            paths.Add(SEMObjectDetailType.PhoenixKeyword, new KeyValuePair<string,string>(filePathType.keywordFileMd5, filePathType.keywordFilePath));
            paths.Add(SEMObjectDetailType.PhoenixAd, new KeyValuePair<string,string>(filePathType.creativeFileMd5, filePathType.creativeFilePath));
            paths.Add(SEMObjectDetailType.PhoenixSublinkAd, new KeyValuePair<string, string>(newCreativeFileMd5, newCreativeFilePath));
            return paths;
        }


        /// <summary>
        /// Returns true only when the service marks the state as specified and it equals 3; any
        /// other state, or an unspecified one, gives false, so a caller can check again before
        /// asking for paths.
        /// </summary>
        public bool IsGenerated(string fileId)
        {
            int state = 0;
            bool specified = false;
            CommonUtil.DoProcedureCall(() =>
            {
                service.getFileState(fileId, out state, out specified);
            });
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            if (specified && state == 3)
                return true;
            return false;
        }

        public string SendAllChangedObjectsRequest(DateTime startTime, long[] campaignIds, bool campaignFile, bool adgroupFile, bool keywordFile, bool creativeFile, int newCreativeFile)
        {
            string fildId = CommonUtil.DoFunctionCall<string>(() =>
            {
                // The file flags, newCreativeFile (an integer rather than a flag), campaignIds and
                // startTime come from the caller; the other values are fixed. The result is a file
                // id for IsGenerated and GetAllChangeObjectsPath.
                return service.getAllChangedObjects(campaignIds, adgroupFile, true, campaignFile, true, creativeFile, true, keywordFile, true, newCreativeFile, true, 0, true, true, true, 1, true, startTime, true);
            });
            ErrorUtil.CheckResHeaderAndThrowDetail(_account, campaignIds, service.ResHeaderValue);
            return fildId;
        }

        public Dictionary<SEMObjectDetailType, KeyValuePair<String, String>> GetAllChangeObjectsPath(string fileId)
        {
            string newCreativeFileMd5 = null;
            string newCreativeFilePath = null;
            FilePathType filePathType = null;
            filePathType = CommonUtil.DoFunctionCall<FilePathType>(() =>
            {
                return service.getFilePath(fileId);
            });
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, service.ResHeaderValue);
            if (filePathType.newCreativeFileMd5s != null && filePathType.newCreativeFileMd5s.Length > 0 && !string.IsNullOrEmpty(filePathType.newCreativeFileMd5s[0])
                && filePathType.newCreativeFilePaths != null && filePathType.newCreativeFilePaths.Length > 0 && !string.IsNullOrEmpty(filePathType.newCreativeFilePaths[0]))
            {
                newCreativeFileMd5 = filePathType.newCreativeFileMd5s[0];
                newCreativeFilePath = filePathType.newCreativeFilePaths[0];
            }
            // Same mapping as GetAllObjectsPath but without an account entry, so five pairs are
            // returned.
            Dictionary<SEMObjectDetailType, KeyValuePair<String, String>> paths = new Dictionary<SEMObjectDetailType, KeyValuePair<String, String>>();
            paths.Add(SEMObjectDetailType.PhoenixCampaign, new KeyValuePair<string, string>(filePathType.campaignFileMd5, filePathType.campaignFilePath));
            paths.Add(SEMObjectDetailType.PhoenixAdGroup, new KeyValuePair<string, string>(filePathType.adgroupFileMd5, filePathType.adgroupFilePath));
            paths.Add(SEMObjectDetailType.PhoenixKeyword, new KeyValuePair<string, string>(filePathType.keywordFileMd5, filePathType.keywordFilePath));
            paths.Add(SEMObjectDetailType.PhoenixAd, new KeyValuePair<string, string>(filePathType.creativeFileMd5, filePathType.creativeFilePath));
            paths.Add(SEMObjectDetailType.PhoenixSublinkAd, new KeyValuePair<string, string>(newCreativeFileMd5, newCreativeFilePath));
            return paths;
        }
        #endregion

        /// <summary>
        /// Only the first failure in the header is examined. A code listed in TooManyChangesCode
        /// raises TooManyRecentChangesException. Any other code raises
        /// SEMObjectOnlineServiceException with the content PhoenixUploadErrorEngine returns for
        /// that code. A missing header or an empty failure list returns without throwing.
        /// </summary>
        void CheckAccountServcieErrorAndThrow(BulkJobService downloadService)
        {
            if (downloadService.ResHeaderValue != null && downloadService.ResHeaderValue.failures != null && downloadService.ResHeaderValue.failures.Count() > 0)
            {
                if (TooManyChangesCode.Contains(downloadService.ResHeaderValue.failures[0].code))
                {
                    throw new TooManyRecentChangesException(SR.Too_Many_Change);
                }
                throw new SEMObjectOnlineServiceException(PhoenixUploadErrorEngine.Instance.GetUploadErrorByCode(downloadService.ResHeaderValue.failures[0].code).Content);
            }
        }
        /// <summary>
        /// Failure codes that CheckAccountServcieErrorAndThrow turns into
        /// TooManyRecentChangesException instead of the general online-service exception.
        /// </summary>
        static readonly int[] TooManyChangesCode = new int[] { 901125, 901126, 901127 };
    }
}
