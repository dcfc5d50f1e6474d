/*
 * Declares two ways to fetch object data. The incremental queries take a start time, fill ref
 * arrays with changed IDs and return a nullable DateTime. GetChangedAdgroupIDs takes the campaign
 * items that GetChangedCampaignIDs fills, and the keyword and creative query takes both, so
 * results chain from campaign down to keyword. The file requests return a string, and methods that
 * take a fileId string report IsGenerated and return paths keyed by SEMObjectDetailType.
 */
using System;
using System.Collections.Generic;
using com.phoenix.v3;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public interface IDownloadService
    {
        /// <summary>
        /// Both arrays are passed by ref, so the caller gets back whatever arrays the
        /// implementation assigns.
        /// </summary>
        DateTime? GetChangedKeywordAndCreativeIDs(
            IEnumerable<ChangedCampaignIdType> campaigns, IEnumerable<ChangedAdgroupIdType> adgroups, 
            DateTime startTime, 
            ref ChangedItemType[] changedKeywordIds, 
            ref ChangedItemType[] changedCreativeIds);

        DateTime? GetChangedCampaignIDs(DateTime startTime, ref ChangedCampaignIdType[] changedIds, bool campaignLevel);

        DateTime? GetChangedAdgroupIDs(DateTime startTime, IEnumerable<ChangedCampaignIdType> campaignIds, ref ChangedAdgroupIdType[] changedIds, bool adgroupLevel);

        string SendAllObjectsRequest(long[] campaignIds);
        string SendAllObjectsRequest(long[] campaignIds, bool includeQuality, bool includeTemp, int format);

        Dictionary<SEMObjectDetailType, KeyValuePair<string, string>> GetAllObjectsPath(string fileId);

        bool IsGenerated(string fileId);

        string SendAllChangedObjectsRequest(DateTime startTime, long[] campaignIds, bool campaignFile, bool adgroupFile, bool keywordFile, bool creativeFile, int newCreativeFile);
        
        Dictionary<SEMObjectDetailType, KeyValuePair<string, string>> GetAllChangeObjectsPath(string fileId);
    }
}
