/*
 * Declares combinable dashboard download kinds, the three file formats, and the contract for a
 * download request. The request interface sends a request and returns a string, checks a file key
 * for generation, blocks until generation, and maps a key plus job names to path pairs.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;
using GarveRel.DataAccess;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// Because of Flags, kinds combine with bitwise OR, and each kind from Conversion to FC uses
    /// its own bit.
    /// </summary>
    [Flags]
    public enum DashboardDownloadTypes
    {
        None = 0,
        Conversion = 1 << 0,
        Impression = 1 << 1,
        Other = 1 << 2,
        FC = 1 << 3,
        All = FC
    }

    public enum DownloadFormatType
    {
        Zip,
        Gzip,
        CSV
    }

    public interface IDownloadRequest
    {
        string SendRequest();
        bool IsGenerated(string fileKey);
        /// <summary>
        /// Each string key maps to a pair of strings.
        /// </summary>
        Dictionary<string, KeyValuePair<string, string>> GetAllFilesPath(string fileKey, List<string> jobs);
        void WaitGenerated();
    }
}
