/*
 * Data carriers shared by the whole-account download stages. DownloadAllCondition describes the
 * file to fetch and check, and DownloadAllResult records where the uncompressed file ended up.
 * DownloadTaskResult collects the per-type counts the stages write. DownloadSignal holds the
 * completion flags that later stages poll before importing.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// The keyword and creative stages compare Md5 with the downloaded file. FileExtension names
    /// the subfolder under the task's file path that receives the uncompressed output.
    /// </summary>
    public class DownloadAllCondition
    {
        #region 属性
        /// <summary>
        /// 路径
        /// </summary>
        public string FileUrl { get; set; }

        /// <summary>
        /// 文件MD5
        /// </summary>
        public string Md5 { get; set; }

        /// <summary>
        /// 文件后缀
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// 下载类型
        /// </summary>
        public SEMObjectDetailType DownloadTypeName { get; set; }

        /// <summary>
        /// 偏移量
        /// </summary>
        public long Offset { get; set; }

        /// <summary>
        /// 文件Key
        /// </summary>
        public string FileKey { get; set; }

        /// <summary>
        /// 文件总长度
        /// </summary>
        public long TotalLength { get; set; }

        /// <summary>
        /// 账户
        /// </summary>
        public SEMAccountBase Account { get; set; }

        /// <summary>
        /// 用户
        /// </summary>
        public SEMUserBase User { get; set; }
        #endregion
    }

    /// <summary>
    /// ImportFile stores the uncompressed file's path in FullNamePath.
    /// </summary>
    public class DownloadAllResult
    {
        #region 属性
        /// <summary>
        /// 下载文件路径
        /// </summary>
        public string FullNamePath { get; set; }

        /// <summary>
        /// 文件总长度
        /// </summary>
        public long TotalLength { get; set; }

        /// <summary>
        /// 内容长度
        /// </summary>
        public long ContentLength { get; set; }

        /// <summary>
        /// 已完成的数量
        /// </summary>
        public long CompletedLength { get; set; }
        #endregion
    }


    /// <summary>
    /// Each stage assigns its own count; the keyword and creative stages overwrite their count
    /// rather than adding to it.
    /// </summary>
    public class DownloadTaskResult
    {
        #region 属性
        /// <summary>
        /// 消息
        /// </summary>
        public List<string> ErrorMessages { get; set; }
        #endregion

        public int CampaignsCount { get; set; }

        public int AdgroupCount { get; set; }

        public int KeywordCount { get; set; }

        public int CreativeCount { get; set; }

        public int MonitorFolderCount { get; set; }

        public int MonitorKeywordCount { get; set; }

        public int SublinkAdCount { get; set; }
    }

    /// <summary>
    /// All flags start false. Each stage sets its own flag on success, and the keyword and creative
    /// stages poll AdgroupCompleted every 500 ms before importing.
    /// </summary>
    public class DownloadSignal
    {
        #region 构造
        public DownloadSignal()
        {
            AccountCompleted = false;
            CampaignCompleted = false;
            AdgroupCompleted = false;
            CreativeCompleted = false;
            KeywordCompleted = false;
            MonitorComplete = false;
            SublinkAdCompleted = false;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 账户下载完成
        /// </summary>
        public bool AccountCompleted { get; set; }

        /// <summary>
        /// 计划下载完成
        /// </summary>
        public bool CampaignCompleted { get; set; }

        /// <summary>
        /// 推广组下载完成
        /// </summary>
        public bool AdgroupCompleted { get; set; }

        /// <summary>
        /// 创意下载完成
        /// </summary>
        public bool CreativeCompleted { get; set; }

        /// <summary>
        /// 关键词下载完成
        /// </summary>
        public bool KeywordCompleted { get; set; }

        /// <summary>
        /// 监控下载完成
        /// </summary>
        public bool MonitorComplete { get; set; }

        public bool SublinkAdCompleted { get; set; }
        #endregion
    }
}
