/*
 * Plain holder for the outcome of a full Beidou download: the saved file's path, its total and
 * content lengths, and how many bytes are already done.
 */
namespace GarveRel.SEMObjectManagement.Beidou
{
    using GarveRel.Beidou.OnlineService;
    using GarveRel.Beidou.OnlineService.Manager;
    using GarveRel.DataAccess;
    using GarveRel.OptionConfig;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    using System.Runtime.CompilerServices;

    public class BeidouDownloadAllResult
    {
        public string FullNamePath { get; set; }

        public long TotalLength { get; set; }

        public long ContentLength { get; set; }

        //已经下载的长度
        public long CompletedLength { get; set; }
    }


}
