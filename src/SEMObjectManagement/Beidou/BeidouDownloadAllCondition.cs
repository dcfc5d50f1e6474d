/*
 * Holds the inputs of a full Beidou download: the file's URL, MD5 and extension, the detail type
 * to fetch, the byte offset to start from, the task key and total size, whether images are wanted,
 * and the SEM account and user it runs for. It carries no logic.
 */
namespace GarveRel.SEMObjectManagement.Beidou
{
    using GarveRel.DataAccess;
    using GarveRel.OptionConfig;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    using GarveRel.Beidou.OnlineService.Manager;

    public class BeidouDownloadAllCondition
    {
        public string FileUrl { get; set; }
        //文件的MD5 
        public string Md5 { get; set; }

        public string FileExtension { get; set; }

        #region Configuration

        //下载文件类型
        public GarveRel.SEMObjects.SEMObjectDetailType DownloadTypeName { get; set; }

        //下载的起始位置
        public long Offset { get; set; }
        //下载任务的唯一识别值
        public string FileKey { get; set; }

        //文件的总大小
        public long TotalLength { get; set; }

        #endregion

        #region SEM 
        //是否要下载图片内容
        public bool NeedDownloadImage { get; set; }

        //SEM账户
        public GarveRel.SEMObjects.SEMAccountBase Account { get; set; }

        //SEM用户
        public SEMUserBase User{ get; set; }

        #endregion
    }
}
